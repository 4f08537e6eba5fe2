/// <summary>
/// The star reward popup, with a description label and a reward-video button.
/// </summary>
public class Popup_Star_Gift_To_Share : Popup
{
	public Label labelDescription;
	public Button buttonRewardVideo;
}
