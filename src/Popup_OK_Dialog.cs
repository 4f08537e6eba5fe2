/// <summary>
/// An OK popup with its text and one reward-video button.
/// </summary>
public class Popup_OK_Dialog : Popup
{
	public string dialogText;
	public Button buttonRewardVideo;
}
