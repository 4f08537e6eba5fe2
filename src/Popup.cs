using UnityEngine;

/// <summary>
/// A HUD popup. Its title shows LocalizationData's text for the title's key when the key is set.
/// </summary>
public class Popup : MonoBehaviour
{
	public LocalizedLabel localizedTitle;
	public Label titleLabel;
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		if (!string.IsNullOrEmpty(localizedTitle.key))
		{
			titleLabel.text = LocalizationData.GetString(localizedTitle.key);
		}
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
