/*
 * A yes/no popup that hides itself on either answer and then sends Yes or No to its responder.
 */
using UnityEngine;

public class Popup_YesNo_Dialog : Popup
{
	public string dialogText;
	public MonoBehaviour yesNoResponder;
	
	public void Yes()
	{
		Hide();
		yesNoResponder.gameObject.SendMessage("Yes");
	}
	
	public void No()
	{
		Hide();
		yesNoResponder.gameObject.SendMessage("No");
	}
}
