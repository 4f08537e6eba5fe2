using UnityEngine;

public class Button : MonoBehaviour
{
	public bool disabled;
	public Label label;
	public Label label2;
	public MonoBehaviour targetResponder;
	public string releaseAction;
	// The popup that the button sits on, hidden by a press; null for a button on the HUD.
	public Popup popup;
	
	public void Enable(bool inAnimate)
	{
		disabled = false;
	}
	
	public void Disable(bool inAnimate)
	{
		disabled = true;
	}
	
	/// <summary>
	/// What the player's tap calls: a button that is not disabled hides its popup and sends its
	/// releaseAction to its targetResponder.
	/// </summary>
	public void Press()
	{
		if (disabled)
		{
			return;
		}
		
		if (popup != null)
		{
			popup.Hide();
		}
		
		if (targetResponder != null)
		{
			targetResponder.gameObject.SendMessage(releaseAction);
		}
	}
}
