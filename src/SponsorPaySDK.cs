/*
 * Runs the rewarded-video ad flow through the plugin. It picks credentials by platform and release
 * mode, subscribes to the plugin's events and asks for offers. The answer drives a per-second
 * countdown that enables the reward buttons. A finished video grants stars through a popup. Each
 * player's cooldown is kept in one PlayerPrefs string. Control goes from init to registerCallbacks
 * and startSDK, then to CheckForAvailableRewardVideo and requestMBEOffers. The plugin answers in
 * OnSPBrandEngageResponseReceived, which calls ResetCountDownTimer and so starts
 * countDownTimerUpdate. startMBE then leads to OnMBEResultReceived. countDownTimer, rewardCount,
 * mbeOffersStatus, timeStamp and timeStamps are shared by all of these steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// A singleton component. init must run first, because it assigns the plugin, the popups and the
/// user id that the other public methods use.
/// </summary>
public class SponsorPaySDK : MonoSingleton<SponsorPaySDK>
{	
	public UI_Log			ui; 
	public FyberAdsButtonReponder	buttonResponder;
	public bool enableLogging;
	/// <summary>
	/// Together with a rewardValue of 1 or less, selects watchAdMessageSingle over watchAdMessage
	/// in ShowAdRequestPopup.
	/// </summary>
	public bool useSingleMessage; 
	[Header("Testing Settings")]
	[Header("Android Test")]
	[Tooltip("Used when Debug Manager Release Mode = False")]
	public string appId_Android_Test = "YOUR_ANDROID_TEST_APP_ID";
	public string securityToken_Android_Test = "YOUR_ANDROID_TEST_SECURITY_TOKEN";
	[Header("IOS Test")]
	[Tooltip("Used when Debug Manager Release Mode = False")]
	public string appId_iOS_Test = "YOUR_IOS_TEST_APP_ID";
	public string securityToken_iOS_Test = "YOUR_IOS_TEST_SECURITY_TOKEN";
	[Header("Release Settings")]
	[Header("Android")]
	[Tooltip("Used when Debug Manager Release Mode = True")]
	public string appId_Android = "YOUR_ANDROID_APP_ID";
	public string securityToken_Android = "YOUR_ANDROID_SECURITY_TOKEN";
	[Header("IOS")]
	[Tooltip("Used when Debug Manager Release Mode = True")]
	public string appId_iOS = "YOUR_IOS_APP_ID";
	public string securityToken_iOS = "YOUR_IOS_SECURITY_TOKEN";
	[Space(10)]
	[Range(0, 3)]
	[Tooltip("Number of Seconds between Reward Video Check")]
	public float	checkRewardVideoDelay = 3;
	/// <summary>
	/// Delay before asking again after an answer with no offers, compared with
	/// checkRewardVideoDelay for the normal and error retries.
	/// </summary>
	public float	recheckRewardVideoDelay = 180; //3 minutes
	[Tooltip("Number of Seconds between Reward Video Enabled")]
	[Range(1, 1800)]
	public int		rewardVideoTimer = 10;
	public float rewardFanfareDelay = 0.5f;
	
	[Space(10)]
	public bool dontUseTimer;
	public bool useRewardVideoTimer;
	public bool useGroupTimer;
	[Range(1, 259200)]
	public int rewardVideoGroupTimer;
	public bool showRewardVideoCount;
	/// <summary>
	/// Number of rewards that may be earned before the offers status turns to "NO" and the group
	/// timer applies.
	/// </summary>
	public int rewardGroupCount;
	
	/// <summary>
	/// Zero means the reward amount comes from the server's currency answer. Any other value means
	/// a fixed amount read from the chart for the player's level.
	/// </summary>
	public int rewardValue;
	/// <summary>
	/// When set, reward value and group timer are looked up per level across all chart rows instead
	/// of from the first row only.
	/// </summary>
	public bool useGraduatedData;
	
	private string 			rewardButtonReadyText = "Free Stars!";
	private string 			watchAdMessage = "Would you like to watch an ad for Stars?";
	private string 			watchAdMessageSingle = string.Empty;
	private string			rewardMessageTitle1 = string.Empty;
	private string			rewardMessageTitle2 = string.Empty;
	private string rewardMessageTitle3 = string.Empty;
	private string			rewardMessage = "You Got Some Stars";
	private string			abortedTitle = string.Empty;
	private string			abortedAdMessage = "You Must Watch The Entire Ad To Get Your Reward";
	private string			errorTitle = string.Empty;
	private string			errorAdMessage = "There Was An Error With The Reward Video";
	
	[Space(10)]
	public Button[] rewardVideoButtons;
	
	private string			appId;
	private string 			securityToken;
	private string 			userId;
	
	private string			coinsLabel 				= string.Empty;
	private string			actionId 				= string.Empty;
	/// <summary>
	/// Holds "YES", "NO" or an "Error:" text. Timer selection and the reset of rewardCount compare
	/// it against "NO" exactly.
	/// </summary>
	private string mbeOffersStatus = "NO";
	
	private string			customCurrencyName;
	private string			placementId;
	private string			currencyId;
	
	private string			interstitialAdStatus 	= "No ads available";
	
	private SponsorPay.SponsorPayPlugin 	sponsorPayPlugin;
	private string 			credentialsToken 		= string.Empty;
	private bool 			showNotification 		= true;
	private bool 			mbeShowNotification;
	private bool 			mbeToggleOn;
	
	private bool 			toggleOn 				= true;
	private bool 			mbeVCStoggleOn;
	private bool 			mbeVCSshowNotification 	= true;
	private bool 			overrideCredentials 	= true;
	
	protected string 		dialogTitle;	
	protected string 		dialogMessage;
	protected bool 			showDialog 				= false;
	/// <summary>
	/// Set once startSDK has run and cleared by a native exception from the plugin.
	/// </summary>
	private bool			ready 					= false;
	
	private GameObject		rewardVideoButton		= null;
	public delegateRewardVideoCallback OnRewardVideoCallback;
	
	public bool useSavedCountDownTimer;
	/// <summary>
	/// Remaining cooldown in whole seconds. It is decremented once a second by
	/// countDownTimerUpdate, and zero or less means the buttons may be enabled.
	/// </summary>
	private float countDownTimer = 0;
	/// <summary>
	/// Last answer from the plugin about offers. countDownTimerUpdate keeps ticking only while it
	/// is true.
	/// </summary>
	private bool offersAvailable;
	
	private bool callbacksRegistered;
	
	private bool fromTutorial;
	
	/// <summary>
	/// Star amount shown in the reward popup and later granted by RewardStars.
	/// </summary>
	private int reward = 0;
	/// <summary>
	/// Rewards earned in the current group. It is compared with rewardGroupCount and reset to 0
	/// when a group cooldown runs out.
	/// </summary>
	private int rewardCount = 0;
	private int level;
	
	public GameObject iAP;
	
	private Popup_YesNo_Dialog popupWatchAd;
	private Popup_Star_Gift_To_Share popupStarGift;
	private Popup_OK_Dialog popupAbortedWarning;
	///////////
	private DateTime timeStamp;
	/// <summary>
	/// Saved records keyed by user id, each value being "timeStamp,delayTime,rewardCount". Only
	/// parseUserData fills it, and SavePrefsTime uses it to keep other users' records when
	/// rewriting the prefs string.
	/// </summary>
	private Dictionary<string, string> timeStamps;
	
	/// <summary>
	/// Localized title key taken off a popup while custom text is shown. RewardStars or
	/// CloseWarning puts it back. The three popup methods share this one field.
	/// </summary>
	private string tempKey;
	
	private string prefsSaveName = "RewardVideoTimer";
	
	[Space(10)]
	[Header("Testing")]
	public bool test;
	public bool testUseLocalization;
	public bool testMBEResponse;
	public MBERecievedResponses testMBERecivedResponse;
	public bool testDeleteSaveData;
	private bool testPause = true;
	
	public AdControlDef[] adControlDef;
	public bool dontUseChartData;

	public enum MBERecievedResponses
	{
		CLOSE_FINISHED,
		CLOSE_ABORTED,
		ERROR
	}
	
	public delegate void delegateRewardVideoCallback();
	
	/// <summary>
	/// Makes the next GetLastCountDownTimer return 0 after an ad error. It is cleared by the next
	/// offers answer.
	/// </summary>
	private bool forceTimerToZero;
	
	/// <summary>
	/// Set while a video plays, so the pause the video causes does not save, cancel timers or hide
	/// buttons.
	/// </summary>
	private bool skipApplicationPause;
	
	/// <summary>
	/// Keeps OnApplicationPause inert until init has finished.
	/// </summary>
	private bool isInited;

	void Awake()
	{
		// The test flag is forced off at start, whatever the inspector holds.
		test = false;
		ready = false;
		callbacksRegistered = false;
		offersAvailable = false;
		// countDownTimer is still 0 here, so the buttons are hidden but left enabled.
		ShowRewardButtons(false);
		
		timeStamps = new Dictionary<string, string>();
		
		if(testDeleteSaveData)
		{
			Debug.LogError("!!! Sponsor Pay SDK - Force Delete Save Data !!!");
			// Clears every user's saved cooldown, because all records share this one key.
			PlayerPrefs.DeleteKey(prefsSaveName);
		}
		
		forceTimerToZero = false;
	}
	
	private void initLocalizationData()
	{
		// Replaces the built-in texts. The fields that default to string.Empty stay empty until
		// init reaches this call.
		rewardButtonReadyText   = LocalizationData.GetString("5603");
		watchAdMessage 			= LocalizationData.GetString("5604");
		watchAdMessageSingle	= LocalizationData.GetString("5631");
		rewardMessageTitle1		= LocalizationData.GetString("5609");
		rewardMessageTitle2		= LocalizationData.GetString("5610");
		rewardMessageTitle3		= LocalizationData.GetString("5630");
		rewardMessage 			= LocalizationData.GetString("5602");
		abortedTitle 			= LocalizationData.GetString("5611");
		abortedAdMessage 		= LocalizationData.GetString("5605");
		errorTitle 				= LocalizationData.GetString("5612");
		errorAdMessage 			= LocalizationData.GetString("5606");
	}
	
	private float GetLastCountDownTimer()
	{
		Debug.Log("^^^^^^ Get Last Count Down Timer ^^^^^^");
		
		// Refreshed for the current level so that a level-up since the last call is reflected.
		rewardVideoGroupTimer = GetRewardVideoGroupTimer(level);
		
		float timer = rewardVideoTimer;
		
		// The status here is still the one from before the current offers answer. Whenever
		// useGroupTimer is set, both inner branches give the group timer. Example: useGroupTimer
		// on, useRewardVideoTimer off and status "YES" gives 0, while status "NO" gives
		// rewardVideoGroupTimer.
		if(mbeOffersStatus == "NO")
		{
			if(useRewardVideoTimer && useGroupTimer)
				timer = rewardVideoGroupTimer;
			else if(useGroupTimer)
				timer = rewardVideoGroupTimer;
		}
		else
		{
			if(!useRewardVideoTimer && useGroupTimer)
				timer = 0;
		}
		
		// A saved timer replaces every choice above. The flag is cleared, so prefs are read only
		// on the first reset after init, resume or a no-offers answer.
		if(useSavedCountDownTimer)
		{
			Debug.Log("^^^^^^ Parse The Data ^^^^^^");
			timer = parseUserData(userId);
			useSavedCountDownTimer = false;
		}
		
		// These checks run last, so any of them wins over both the chosen and the saved timer.
		if(fromTutorial)
			timer = 0;
		
		if(dontUseTimer)
			timer = 0;
		
		if(forceTimerToZero)
			timer = 0;
		
		
		return timer;
	}
	
	private void ResetCountDownTimer(bool invokeTimer = true)
	{
		countDownTimer = GetLastCountDownTimer();
		
		// Buttons are enabled only when the timer is exactly 0. Otherwise they show the formatted
		// remaining time.
		EnableRewardVideoButtons(fromTutorial || dontUseTimer || countDownTimer == 0, true);
		// The first tick comes one second later. Callers that pass false only want the value
		// recomputed without starting another tick chain.
		if(invokeTimer)
			Invoke("countDownTimerUpdate", 1);
		
		// The tutorial shortcut applies to a single reset only.
		fromTutorial = false;
	}
	
	public void init(Action callback)
	{
		print("SponsorPaySDKDemo's Start invoked");
		bool iOS = Application.platform == RuntimePlatform.IPhonePlayer;
		// Release mode on DebugManager picks the live credentials, otherwise the test ones. Any
		// platform other than iOS gets the Android values.
		if(MonoSingletonNoCreate<DebugManager>.instance.releaseMode)
		{
			appId = iOS ? appId_iOS : appId_Android;
			securityToken = iOS ? securityToken_iOS : securityToken_Android;
		}
		else
		{
			appId = iOS ? appId_iOS_Test : appId_Android_Test;
			securityToken = iOS ? securityToken_iOS_Test : securityToken_Android_Test;
		}
		
		if(UserControl.IsMyDen)
		{
			userId = UserControl.bvIdOfCurrentPlayer;
			
			print("user Id: " + userId);
			if(!dontUseChartData)
			{
				// The chart has to load before registerCallbacks, because the chart's rewardValue
				// decides whether the currency events are subscribed.
				LoadCSVAdControlChart();
			}
			registerCallbacks(true);
			// Needs sponsorPayPlugin, which registerCallbacks has just assigned.
			startSDK();
			EnableRewardVideoButtons(false, true);
			
			// The Show* methods use these popups, so they may only be called after this point on
			// the user's own den.
			popupWatchAd = (Popup_YesNo_Dialog)HUDManager.instance.GetPopupPrefabWithName("YesNo_Dialog");
			popupStarGift = (Popup_Star_Gift_To_Share)HUDManager.instance.GetPopupPrefabWithName("Star_Reward");
			popupAbortedWarning = (Popup_OK_Dialog)HUDManager.instance.GetPopupPrefabWithName("Warning");
			
			initLocalizationData();
			
			// Until the tutorial is done, no offers are requested here. TutorialFinished starts
			// the first check instead.
			if(MonoSingleton<TutorialManager>.instance.IsEntireTutorialCompleted())
			{
				Invoke("CheckForAvailableRewardVideo", checkRewardVideoDelay);
			}
			
			// Makes the first offers answer restore this user's cooldown from prefs.
			useSavedCountDownTimer = true;
			
			fromTutorial = false;
			rewardCount = 0;
		}
		else
		{
			print("!!! Not My Den !!!");
			// For another player's den, callbacks are removed, the cooldown is saved and all
			// pending invokes are cancelled.
			SwitchUser();
		}
		
		
		// Set and the callback invoked on both paths, including when the den is not the player's
		// own.
		isInited = true;
		callback();
	}
	
	private void registerCallbacks(bool add)
	{
		// Assigned before the branch, so removing the handlers works even if adding them never
		// ran.
		sponsorPayPlugin = SponsorPayPluginMonoBehaviour.PluginInstance;
		
		if(add)
		{
			sponsorPayPlugin = SponsorPayPluginMonoBehaviour.PluginInstance;
			sponsorPayPlugin.EnableLogging(enableLogging);
			sponsorPayPlugin.SetLogLevel(SponsorPay.SPLogLevel.Debug);
			sponsorPayPlugin.OnBrandEngageRequestResponseReceived += OnSPBrandEngageResponseReceived;
			sponsorPayPlugin.OnBrandEngageRequestErrorReceived +=  OnSPBrandEngageErrorReceived;

		    sponsorPayPlugin.OnNativeExceptionReceived +=  OnNativeExceptionReceivedFromSDK;
			sponsorPayPlugin.OnBrandEngageResultReceived += OnMBEResultReceived;
			
			// Currency events are needed only when the amount comes from the server. Removal below
			// uses the same test, so the two sides match only while rewardValue keeps the same
			// zero or non-zero state.
			if(rewardValue == 0)
			{
				sponsorPayPlugin.OnSuccessfulCurrencyRequestReceived += OnSuccessfulCurrencyRequestReceived;
				sponsorPayPlugin.OnDeltaOfCoinsRequestFailed += OnSPDeltaOfCoinsRequestFailed;
			}

			// Add extra parameters here using a Dictionary<string, string>
			Dictionary<string, string> extraParameters = new Dictionary<string, string>();
			extraParameters.Add("additional_param", "WOOT");
			extraParameters.Add("another_one", "ImHERE");
			// The extra key-value pairs go with later plugin requests until RemoveAllParameters
			// clears them.
			sponsorPayPlugin.AddParameters(extraParameters);
		}
		else
		{
			// Unsubscribe from events when switching scenes or you won't get the udpates!
			sponsorPayPlugin.OnBrandEngageRequestResponseReceived -= this.OnSPBrandEngageResponseReceived;
			sponsorPayPlugin.OnBrandEngageRequestErrorReceived -=  this.OnSPBrandEngageErrorReceived;

		    sponsorPayPlugin.OnNativeExceptionReceived -=  this.OnNativeExceptionReceivedFromSDK;
			sponsorPayPlugin.OnBrandEngageResultReceived -= this.OnMBEResultReceived;
			if(rewardValue == 0)
			{
				sponsorPayPlugin.OnSuccessfulCurrencyRequestReceived -= this.OnSuccessfulCurrencyRequestReceived;
				sponsorPayPlugin.OnDeltaOfCoinsRequestFailed -= this.OnSPDeltaOfCoinsRequestFailed;
			}

			// Any extra parameters not removed before may be sent in subsequent SponsorPay SDK calls
			sponsorPayPlugin.RemoveAllParameters();
		}
	}

	public void startSDK()
	{
		print("Start SDK");
		
		string credentialToken = sponsorPayPlugin.Start(appId, userId, securityToken);
		
		// A null or empty token is stored as an empty string. requestNewCoins, requestMBEOffers
		// and other calls pass it on.
		credentialsToken = (string.IsNullOrEmpty(credentialToken)) ? string.Empty : credentialToken;
		
		if(ui != null)
		{
			ui.AddToLog("Start Fyber SDK");
			ui.AddToLog("App Id: " + appId);
			ui.AddToLog("User Id: " + userId);
			ui.AddToLog("SecurityToken: " + (string.IsNullOrEmpty(securityToken) ? "not set" : "set"));
			ui.AddToLog("Credentials Token: " + credentialsToken);
		}
		
		ready = true;
	}
	
	private void requestNewCoins()
	{
		if (overrideCredentials)
		{
			if(ui != null)
				ui.AddToLog("Over Ride Credential - Currency Id: " + currencyId);
			// With overrideCredentials set, the token from startSDK is passed. Otherwise null is
			// passed.
			sponsorPayPlugin.RequestNewCoins(credentialsToken, customCurrencyName, currencyId);
		}
		else
		{
			if(ui != null)
				ui.AddToLog("Not Over Ride Credential - Currency Id: " + currencyId);
			sponsorPayPlugin.RequestNewCoins(null, customCurrencyName, currencyId);
		}
	}
	
	private void showVCSNotification(bool shownNotification)
	{
		sponsorPayPlugin.ShowVCSNotifications(shownNotification);
	}
	
	private void reportActionCompletion(string actionId)
	{
		if (overrideCredentials)
			sponsorPayPlugin.ReportActionCompletion(credentialsToken, actionId);
		else
			sponsorPayPlugin.ReportActionCompletion(actionId);
	}
	
	public void requestMBEOffers(string currency = "", bool requestVCS = false, GameObject rewardVideoButton = null)
	{
		// The level is captured now so that the later answer and reward use the level from the
		// moment of the request.
		level = PlayerData.instance.level;
		
		if(!string.IsNullOrEmpty(currency))
			currencyId = currency;
		
		// The VCS notification flag is stored, so the retry after an aborted video sends the same
		// value.
		mbeVCSshowNotification = requestVCS;
		
		if(ui != null)
			ui.AddToLog("Request MBE Offers");
		
		if (overrideCredentials)
		{
			if(ui != null)
				ui.AddToLog("Override Credentials");
			print("Request Brand Engagement Offers");
			
			print("Request Brand Engagement Offers");
			// The answer arrives later in OnSPBrandEngageResponseReceived or
			// OnSPBrandEngageErrorReceived. A missing plugin skips the request silently.
			if(sponsorPayPlugin != null)
				sponsorPayPlugin.RequestBrandEngageOffers(credentialsToken, customCurrencyName, mbeVCSshowNotification, currencyId, placementId);
		}
		else
		{
			if(ui != null)
				ui.AddToLog("Null Credentials");
			print("Request Brand Engagement Offers");
			if(sponsorPayPlugin != null)
				sponsorPayPlugin.RequestBrandEngageOffers(null, customCurrencyName, mbeVCSshowNotification, currencyId, placementId);
		}
	}
	
	private void showMBERewardNotification(bool showRewardNotification)
	{
		sponsorPayPlugin.ShowBrandEngageRewardNotification(showRewardNotification);
	}
	
	public void startMBE()
	{
		print("Start Brand Engage");
		sponsorPayPlugin.StartBrandEngage();
		// Playing the video sends the app to the background. This flag stops OnApplicationPause
		// from acting until OnMBEResultReceived clears it.
		skipApplicationPause = true;
		
		// The buttons are disabled without a time label while the video plays.
		EnableRewardVideoButtons(false, false);
	}

	private void requestInterstitialAds()
	{
		if (overrideCredentials)
			sponsorPayPlugin.RequestInterstitialAds(credentialsToken, placementId);
		else
			sponsorPayPlugin.RequestInterstitialAds(null, placementId);
	}

	private void showInterstitialAd()
	{
		sponsorPayPlugin.ShowInterstitialAd();
	}

	public void OnNativeExceptionReceivedFromSDK(string message)
	{
		dialogTitle = "Error";
		dialogMessage = message;
		showDialog = true;
		if(ui != null)
			ui.AddToLog(dialogTitle + ": " + dialogMessage);
        // After a native exception from the plugin, ready stays false until startSDK runs again.
        ready = false;
	}

	public void OnOFWResultReceived(string message)
	{
		dialogTitle = "OfferWall return status";
		dialogMessage = message;
		showDialog = true;
		if(ui != null)
			ui.AddToLog(dialogTitle + ": " + dialogMessage);
	}

	public void OnMBEResultReceived(string message)
	{
		dialogTitle = "BrandEngage return status";
		dialogMessage = message;
		showDialog = true;
		
		level = PlayerData.instance.level;
		
		if(ui != null)
		{
			ui.AddToLog(dialogTitle + ": " + mbeOffersStatus + " " + dialogMessage);
		}
		
		// The cases must match the plugin's result strings, which are the same names as
		// MBERecievedResponses. Any other string only clears skipApplicationPause.
		switch(message)
		{
			case "CLOSE_FINISHED":
				// In server mode the popup appears later, from
				// OnSuccessfulCurrencyRequestReceived. In fixed mode the amount is read for the
				// current level and the cooldown starts now.
				if(rewardValue == 0)
					requestNewCoins();
				else
				{
					rewardValue = GetRewardValue(level);
					reward = rewardValue;
					ShowRewardPopup();
					timeStamp = DateTime.Now;
					// A positive timer makes SavePrefsTime write this user's record instead of
					// deleting it.
					countDownTimer = 1;
					SavePrefsTime();
				}
				rewardCount ++;
				// The follow-up offers answer decides whether the group limit is reached and which
				// timer applies.
				CheckForAvailableRewardVideo();
				break;

			case "CLOSE_ABORTED":
				ShowAbortedWarning();
				EnableRewardVideoButtons(false, false);
				
				print("Request Brand Engagement Offers");
				if(sponsorPayPlugin != null)
					sponsorPayPlugin.RequestBrandEngageOffers(credentialsToken, customCurrencyName, mbeVCSshowNotification, currencyId, placementId);
				break;
			case "ERROR":
				ShowErrorWarning();
				EnableRewardVideoButtons(false, false);
				ShowRewardButtons(false);
				Invoke("CheckForAvailableRewardVideo", checkRewardVideoDelay);
				countDownTimer = 0;
				// The next offers answer then resets to a zero timer, so the buttons can come back
				// straight away once offers exist.
				forceTimerToZero = true;
				break;
		}
		
		skipApplicationPause = false;
	}

	public void OnSPInterstitialStatusCloseReceived(string closeReason)
	{
		interstitialAdStatus = "No offers";
		dialogTitle = "Interstitial return status";
		dialogMessage = closeReason;
		showDialog = true;
		if(ui != null)
			ui.AddToLog(dialogTitle + ": " + interstitialAdStatus + " " + dialogMessage);
	}

	public void OnSPInterstitialStatusErrorReceived(string message)
	{
		interstitialAdStatus = "No offers";
		dialogTitle = "Interstitial return error message";
		dialogMessage = message;
		showDialog = true;
		if(ui != null)
			ui.AddToLog(dialogTitle + ": " + interstitialAdStatus + " " + dialogMessage);
	}

	public void OnSuccessfulCurrencyRequestReceived(SponsorPay.SuccessfulCurrencyResponse response)
	{
		coinsLabel = "Delta of coins: " + response.DeltaOfCoins + ". Transaction ID: " + response.LatestTransactionId + ".\n" 
			+ "Curreny ID: " + response.CurrencyId + ". Currency Name: " + response.CurrencyName;
		
		// The server's delta is cast to an int before it is shown and granted.
		reward = (int)response.DeltaOfCoins;
		ShowRewardPopup();
		
		if(ui != null)
			ui.AddToLog("On Successfull Currency Request Recieved " + coinsLabel);
	}

	public void OnSPDeltaOfCoinsRequestFailed(SponsorPay.RequestError error)
	{
		coinsLabel = string.Format("Delta of coins request failed.\nError Type: {0}\nError Code: {1}\nError Message: {2}", error.Type, error.Code, error.Message);
		
		if(ui != null)
			ui.AddToLog("On Successfull Currency Request FAILED " + coinsLabel);
	}
	
	public void OnSPBrandEngageResponseReceived(bool oAvailable)
	{
		offersAvailable = oAvailable;
		
		// Runs while mbeOffersStatus still holds the previous answer, so the timer is chosen from
		// the old status.
		ResetCountDownTimer();
		
		if(offersAvailable)
		{
			mbeOffersStatus = "YES";
			
			// Example: with rewardGroupCount 3 and rewardCount 3, the status turns to "NO". If the
			// buttons are showing, the timer is recomputed as the group timer without starting a
			// second tick chain.
			if(rewardCount >= rewardGroupCount)
			{
				mbeOffersStatus = "NO";
				// ShowRewardButtons runs only at the end, so this visibility check still reflects
				// the previous answer. It needs at least one entry in rewardVideoButtons.
				if(isButtonActive(0))//if after a reward timer still available
				{
					ResetCountDownTimer(false);
				}
			}
			
			if(isButtonActive(0))//if after a reward timer still available
				timeStamp = DateTime.Now;
			
			if(useGroupTimer)
				offersAvailable = true;
			
			forceTimerToZero = false;
		}
		else
		{
			mbeOffersStatus = "NO";
			// With no offers, the check is retried after the longer delay, and the retry restores
			// the saved cooldown.
			Invoke("CheckForAvailableRewardVideo", recheckRewardVideoDelay);
			useSavedCountDownTimer = true;
			forceTimerToZero = false;
		}
		
		ShowRewardButtons(offersAvailable);
		
		if(ui != null)
			ui.AddToLog("MBE Offer Status: " + mbeOffersStatus);
	}
	

	public void OnSPBrandEngageErrorReceived(string message)
	{
		mbeOffersStatus = "Error:\n" + message;
		if(ui != null)
			ui.AddToLog("MBE Offer Status: " + mbeOffersStatus);
		
		Debug.Log("MBE Offer Status: " + mbeOffersStatus);
		
		// An error is handled as an answer with no offers, so the check is retried.
		OnSPBrandEngageResponseReceived(false);
	}

	public void OnSPInterstitialResponseReceived(bool adsAvailable)
	{
		if(adsAvailable)
		{
			interstitialAdStatus = "Ads are available";
		}
		else
		{
			interstitialAdStatus = "No ads";
		}
	}

	public void OnSPInterstitialErrorReceived(string message)
	{
		interstitialAdStatus = "Error:\n" + message;
	}
	
	public void showLog(bool show = true)
	{
		if(ui == null)
			return;
		
		if(show)
			ui.Open();
		else
			ui.Close();
	}
	
	public void SetRewardVideoButton(GameObject go)
	{
		rewardVideoButton = go;
	}
	
	public void ShowRewardButtons(bool show)
	{
		// Sets visibility for every button. A button is enabled only once the countdown is zero or
		// less.
		foreach(Button button in rewardVideoButtons)
		{
			button.gameObject.SetActive(show);
			if(countDownTimer <= 0)
				button.Enable(true);
			else
				button.Disable(false);
		}
	}
	
	private bool isButtonActive(int index)
	{
		// Requires index to exist in rewardVideoButtons, and reads visibility through the whole
		// parent hierarchy.
		return rewardVideoButtons[index].gameObject.activeInHierarchy;
	}
	
	public void TutorialFinished()
	{
		// Consumed by the next ResetCountDownTimer, which then gives a zero timer and enables the
		// buttons.
		fromTutorial = true;
		CheckForAvailableRewardVideo();
	}
	
	public void CheckForAvailableRewardVideo()
	{
		// The offers request always asks for the "stars" currency.
		if(MonoSingleton<SponsorPaySDK>.instance != null)
			requestMBEOffers("stars");
	}
	
	public void EnableRewardVideoButtons(bool enable, bool showTime = false)
	{
		
		foreach(Button button in rewardVideoButtons)
		{
			// A disabled button keeps its previous label unless showTime asks for the remaining
			// countdown.
			button.disabled = !enable;
			if(enable)
			{
				button.label.text = rewardButtonReadyText;
			}
			else
			{
				if(showTime)
				{
					TimeSpan span = TimeSpan.FromSeconds(countDownTimer);  
					string time = EpochUtils.timeSpanToFormattedDateString(span);
					button.label.text = time;
				}
			}
			
			//NOTE: Ad Count
			
			if(button.label2 != null)
			{
				// Remaining rewards in the group. For example, a count of 3 with 1 earned shows
				// "2", and 0 remaining shows an empty label.
				int tempCount = rewardGroupCount - rewardCount;
				
				string countWithText = (tempCount == 0) ? string.Empty : tempCount.ToString();
				button.label2.text = countWithText;
				button.label2.gameObject.SetActive(showRewardVideoCount);
			}
		}
	}
	
	private void RewardVideoCallBack()
	{
		Debug.Log("Reward Video Callback");
	}

	public bool RewardVideoShow()
	{
		return offersAvailable; 
	}
	
	private void countDownTimerUpdate()
	{
		// When offers are no longer available, the method returns without rescheduling, which ends
		// the tick chain.
		if(RewardVideoShow())
		{
			// Example: starting from 3, the ticks give 2 and 1, which reschedule, then 0, which
			// enables the buttons.
			countDownTimer --;
			
			if(countDownTimer <= 0)
			{
				// A finished group cooldown starts a fresh group of rewards. The status then
				// becomes "YES", so the per-video timer applies again.
				if(mbeOffersStatus == "NO")
					rewardCount = 0;
				EnableRewardVideoButtons(true, false);
				ShowRewardButtons(RewardVideoShow());
				mbeOffersStatus = "YES";
			}
			else
			{
				EnableRewardVideoButtons(false, true);
				Invoke("countDownTimerUpdate", 1);
			}
		}
	}
	
	public void ShowAdRequestPopup(string currency = "stars")
	{
		if(!string.IsNullOrEmpty(currency))
			currencyId = currency;
		
		if(ui != null)
			ui.AddToLog("Show Ad Request Popup" + ": " + currency);
		
		if(rewardValue <= 1 && useSingleMessage)
		{
			popupWatchAd.dialogText = watchAdMessageSingle;
		}
		else
		{
			popupWatchAd.dialogText = watchAdMessage;
		}
		
		popupWatchAd.Show();
		// The responder is attached after Show, so the dialog's yes/no presses go to
		// buttonResponder.
		popupWatchAd.yesNoResponder = buttonResponder;

	}
	
	public void ShowRewardPopup()
	{
		popupStarGift.Show();
		popupStarGift.buttonRewardVideo.targetResponder = buttonResponder;
		// The popup's button sends "RewardStars" to buttonResponder, which grants the stars.
		popupStarGift.buttonRewardVideo.releaseAction = "RewardStars";
		
		tempKey = popupStarGift.localizedTitle.key;
		// The localized title key is cleared so that the custom title below is not replaced.
		// RewardStars puts the key back.
		popupStarGift.localizedTitle.key = string.Empty;
		
		// A reward of 1 or less uses rewardMessageTitle3 after the amount. Larger rewards use
		// rewardMessageTitle2.
		if(reward <= 1)
		{
			popupStarGift.titleLabel.text = rewardMessageTitle1 + " " + reward + " " + rewardMessageTitle3;
		}
		else
		{
			popupStarGift.titleLabel.text = rewardMessageTitle1 + " " + reward + " " + rewardMessageTitle2;
		}
		
		
		popupStarGift.labelDescription.text = rewardMessage;
	}
	
	public void ShowAbortedWarning()
	{
		tempKey = popupAbortedWarning.localizedTitle.key;
		// The same warning popup serves both aborted and error cases. CloseWarning restores the
		// key saved in tempKey.
		popupAbortedWarning.localizedTitle.key = string.Empty;
		
		popupAbortedWarning.titleLabel.text	= abortedTitle;
		popupAbortedWarning.dialogText 		= abortedAdMessage;
		
		popupAbortedWarning.Show();
		popupAbortedWarning.buttonRewardVideo.targetResponder = buttonResponder;
	}
	
	public void ShowErrorWarning()
	{
		tempKey = popupAbortedWarning.localizedTitle.key;
		popupAbortedWarning.localizedTitle.key = string.Empty;
		
		popupAbortedWarning.titleLabel.text = errorTitle;
		popupAbortedWarning.dialogText 		= errorAdMessage;
		
		popupAbortedWarning.Show();
		popupAbortedWarning.buttonRewardVideo.targetResponder = buttonResponder;
	}
	
	public void RewardStars()
	{
		popupStarGift.localizedTitle.key = tempKey;
		// Grants the amount last set in reward. This happens only when the popup's button sends
		// the action.
		PlayerData.instance.AddStars(reward, true, rewardFanfareDelay);
	}
	
	public void CloseWarning()
	{
		popupAbortedWarning.localizedTitle.key = tempKey;
		popupAbortedWarning.buttonRewardVideo.targetResponder = null;
	}

	public void SwitchUser()
	{
		// Saves and unregisters under the old user id before the timers and state below are
		// cleared.
		OnApplicationQuit();
		CancelInvoke();
		ShowRewardButtons(false);
		countDownTimer = 0;
		// Cleared so that the next user's restore reads the prefs again.
		timeStamps.Clear();
	}
	
	public void LoadCSVAdControlChart()
	{
		level = PlayerData.instance.level;
		
		string chartData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("AdControlChart");
		// Empty chart data leaves the inspector values in place.
		if(!string.IsNullOrEmpty(chartData))
		{
		    adControlDef = CSVReader<AdControlDef>.LoadCSV("AdControl_1", chartData).ToArray();
			
			dontUseTimer 			= adControlDef[0].dontUseTimer; 
			useRewardVideoTimer		= adControlDef[0].useRewardTimer;
			useGroupTimer 			= adControlDef[0].useGroupTimer;
			showRewardVideoCount 	= adControlDef[0].showRewardCount;
			// A first row with minLevel 0 turns off the per-level lookup.
			useGraduatedData 		= (adControlDef[0].minLevel == 0) ? false : true;
			rewardGroupCount 		= adControlDef[0].rewardGroupCount;
			rewardValue 			= GetRewardValue(level);
			rewardVideoTimer		= adControlDef[0].rewardVideoTimer;
			rewardVideoGroupTimer 	= GetRewardVideoGroupTimer(level);
		}
	}
	
	private int GetRewardValue(int level)
	{
		// With graduated data, the last row in file order whose minLevel is at or below level
		// wins. Example: rows with minLevel 1 (value 5) and 10 (value 8) give 8 at level 12 and 5
		// at level 4.
		int value = adControlDef[0].rewardValue;
		
		if(useGraduatedData)
		{
			foreach(AdControlDef item in adControlDef)
			{
				if(level >= item.minLevel)
				{
					value = item.rewardValue;
				}
			}
		}
		
		return value;
	}
	
	private int GetRewardVideoGroupTimer(int level)
	{
		int value = 0;
		
		// An empty chart gives 0. Otherwise rows are looked up the same way as in GetRewardValue.
		if(adControlDef.Length > 0)
		{
			value = adControlDef[0].rewardGroupTimer;
			
			Debug.Log("Get Reward Video Group Timer - Level: " + level );
			if(useGraduatedData)
			{
			
				foreach(AdControlDef item in adControlDef)
				{
					if(level >= item.minLevel)
						value = item.rewardGroupTimer;
				}
			}
			
			Debug.Log("Reward Video Group Timer: " + value );
		
		}
		
		return value;
	}

	private void OnApplicationPause(bool paused)
	{
		
		if(!isInited)
			return;
		
		// No action is taken while the in-app purchase object is showing.
		if(iAP.activeInHierarchy)
			return;
		
		if(skipApplicationPause)
			return;
		
		Debug.Log("()()()()()()()()()()()()() On Applciation Pause: " + paused + "()()()()()()()()()()()()()");
		
		Debug.Log("Count Down Timer: " + countDownTimer);
		if(paused)
		{
			Debug.Log("Save Pref - Pref Name: " + prefsSaveName + ", User Id: " + userId + ", Timer: " + timeStamp.ToString() + ", Delay Time" + rewardVideoGroupTimer + ", Reward Count: " + rewardCount + "?");
			
			// SavePrefsTime keeps the other players' records, and the current user's only while a
			// cooldown runs.
			SavePrefsTime();
			
			// Both timer chains stop while in the background. On resume, the countdown is rebuilt
			// from the saved record.
			CancelInvoke("CheckForAvailableRewardVideo");
			CancelInvoke("countDownTimerUpdate");
			
			ShowRewardButtons(false);
		}
		else
		{
			// On resume, the check is run again and the cooldown restored from prefs, but only
			// once the tutorial is complete.
			if(MonoSingleton<TutorialManager>.instance.IsEntireTutorialCompleted())
			{
				useSavedCountDownTimer = true;
				Invoke("CheckForAvailableRewardVideo", checkRewardVideoDelay);
			}
		}
		
		Debug.Log("()()()()()()()()()()()()() On Applciation Pause ()()()()()()()()()()()()()");
	}
	
	private void OnApplicationQuit()
	{
		// Runs before the null user check, so the handlers are removed even for a user who never
		// started.
		registerCallbacks(false);
		
		if (userId == null)
			return;
		
		if(MonoSingleton<TutorialManager>.instance != null)
		{
			// The cooldown is not saved while the tutorial is unfinished.
			if(!MonoSingleton<TutorialManager>.instance.IsEntireTutorialCompleted())
			{
				Debug.Log("Still Doing Tutorial So Skip Saving To Prefs");
				return;
			}
		}
		
		print("Sponsor Pay SDK - On Application Quit");
		SavePrefsTime();
	}

	private void SavePrefsTime()//for other app foreground/background...
	{
		print("Save Prefs Time");
		print("Current Timer: " + timeStamp);
		
		rewardVideoGroupTimer = GetRewardVideoGroupTimer(level);
		
		// The saved delay follows the same selection as GetLastCountDownTimer: the group timer
		// while the offers status is "NO" or when only the group timer is used, otherwise the
		// per-video timer.
		string delayTime = rewardVideoTimer.ToString();
		
		if(mbeOffersStatus == "NO" && useGroupTimer)
		{
			delayTime = rewardVideoGroupTimer.ToString();
		}
		else if(!useRewardVideoTimer && useGroupTimer)
		{
			delayTime = rewardVideoGroupTimer.ToString();
		}
		
		
		// Records take the form "userId,stamp,delay,count?". With no known records the whole key
		// is replaced by this user's record. Otherwise the other users' stored records are kept
		// and this user's record is added or replaced.
		if(countDownTimer > 0)
		{
			if(timeStamps.Count == 0)
			{
				PlayerPrefs.SetString(prefsSaveName, userId + "," + timeStamp.ToString(CultureInfo.InvariantCulture)  + "," + delayTime + "," + rewardCount + "?");
			}
			else
			{
				
				string save = string.Empty;
				
				bool noUserData = true;
				
				foreach (string key in timeStamps.Keys)
				{
				    if(key == userId)
					{
						save += key + "," + timeStamp.ToString(CultureInfo.InvariantCulture)  + "," + delayTime + "," + rewardCount + "?";
						noUserData = false;
					} 
					else
					{
						save += key + "," + timeStamps[key] + "?";
					}
				}
				
				if(noUserData)
					save += userId + "," + timeStamp.ToString(CultureInfo.InvariantCulture)  + "," + delayTime + "," + rewardCount + "?";
				
	   			PlayerPrefs.SetString(prefsSaveName, save);
			}
		}
		else
		{
			// With no cooldown running, only this user's record is dropped. Example: user A with
			// known records for A and B keeps only B's record, and the key is deleted when nothing
			// remains.
			if(timeStamps.Count > 0)
			{
				string save = string.Empty;
				
				foreach (string key in timeStamps.Keys)
				{
					if(key != userId)
					{
						save += key + "," + timeStamps[key] + "?";
					}
				}
				
				if(!string.IsNullOrEmpty(save))
					PlayerPrefs.SetString(prefsSaveName, save);
				else
					PlayerPrefs.DeleteKey(prefsSaveName);
			}
			else
			{
				PlayerPrefs.DeleteKey(prefsSaveName);
			}
			
			
		}
	}
	
	private int parseSavedTimer(string savedTimer)
	{
		int parsedTime = 0;
		// Expects "timeStamp,delayTime,rewardCount". It also sets the timeStamp and rewardCount
		// fields as side effects.
		string[] parsedData = savedTimer.Split(new char[] { ',' });
		if(parsedData.Length > 2)
		{
		 	// The stamp is written and read in the invariant culture, so a change of the device's
		 	// language or region keeps it readable. A stamp saved in another form reads as long
		 	// past, leaving no cooldown.
		 	DateTime.TryParse(parsedData[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out timeStamp);
			
			Debug.Log("Parse Saved Time: " + timeStamp);
			
			// int.Parse throws on a field that is not numeric.
			int delayTime = int.Parse(parsedData[1]);
			rewardCount = int.Parse(parsedData[2]);
			
			// Remaining equals delay minus the time elapsed. Example: a delay of 180 with 60
			// seconds elapsed gives 120, and a delay that has fully passed gives 0.
			TimeSpan timeElapsed = DateTime.Now.Subtract(timeStamp);
			TimeSpan totalTime = new TimeSpan(0,0,delayTime);
			TimeSpan timeLeft = totalTime.Subtract(timeElapsed);

			
			if(timeLeft.TotalSeconds > 0)
				parsedTime = (int)timeLeft.TotalSeconds;
		}
		
		return parsedTime;
	}
	
	private int parseUserData(string userId)
	{
		int parsedTime = 0;
		
		string prefsString = PlayerPrefs.GetString(prefsSaveName);
		if(!string.IsNullOrEmpty(prefsString))
		{
			// A trailing "?" leaves an empty last element, which the check below skips.
			string[] timerStrings = prefsString.Split(new char[] { '?' });
			foreach(string timerString in timerStrings)
			{
				if(!string.IsNullOrEmpty(timerString))
				{
					string[] parsedData = timerString.Split(new char[] { ',' });
					if(parsedData.Length > 0)
					{
						// Each "?"-separated record is "userId,timeStamp,delayTime,rewardCount".
						// The record is rebuilt without the user id, in the form parseSavedTimer
						// expects. A record with fewer than four comma fields throws here, because
						// only Length > 0 is checked.
						string savedTimer = parsedData[1] + "," + parsedData[2]  + "," + parsedData[3];
						
						// Only the first record seen for each user id is kept in timeStamps.
						if(!timeStamps.ContainsKey(parsedData[0]))
						{
							timeStamps.Add(parsedData[0], savedTimer);
						}
						
						// If the user has several records, the time from the last one read is
						// returned.
						if(parsedData[0] == userId)
						{
							Debug.Log("Saved Data: " + savedTimer);
							parsedTime = parseSavedTimer(savedTimer);
						}
					}
				}
			}
		}
		
		return parsedTime;
	}
	

	#region Testing
	
	private void TestEngagementResponse()
	{
		OnSPBrandEngageResponseReceived(testMBEResponse);
	}
	
	private void TestMBEResultReceived()
	{
		// Gives the enum name as a string, which matches the cases in OnMBEResultReceived.
		string result = Enum.GetName(typeof(MBERecievedResponses), testMBERecivedResponse);
		OnMBEResultReceived(result);
	}

	private void TestSuccessfulCurrencyRequestReceived()
	{
		SponsorPay.SuccessfulCurrencyResponse response = new SponsorPay.SuccessfulCurrencyResponse();
		response.DeltaOfCoins = 10;
		response.LatestTransactionId = "TEST";
		response.CurrencyId = "stars";
		response.CurrencyName = "Stars";
		
		OnSuccessfulCurrencyRequestReceived(response);
	}
	
	public void TestPause()
	{
		// The first call simulates a pause, and each later call alternates between pause and
		// resume.
		OnApplicationPause(testPause);
		testPause = !testPause;
	}
	#endregion
}
