using UnityEngine;

/// <summary>
/// The responder of the reward-video buttons and popups: each action goes on to SponsorPaySDK.
/// </summary>
public class FyberAdsButtonReponder : MonoBehaviour
{
	public void ShowAdRequestPopup()
	{
		SponsorPaySDK.instance.ShowAdRequestPopup();
	}
	
	public void Yes()
	{
		SponsorPaySDK.instance.startMBE();
	}
	
	public void RewardStars()
	{
		SponsorPaySDK.instance.RewardStars();
	}
	
	public void CloseWarning()
	{
		SponsorPaySDK.instance.CloseWarning();
	}
}
