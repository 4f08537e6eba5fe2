// Stand-in for the SponsorPay (Fyber) rewarded-video SDK, an ad service that is not rebuilt. It shows
// no video: a request is answered from the settings below, later, when the host next advances the
// clock, as the SDK's own answers arrive. Members that the game calls and that need no answer do
// nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SponsorPayPluginMonoBehaviour : MonoBehaviour
{
	public static SponsorPay.SponsorPayPlugin PluginInstance;

	private List<Action> answers = new List<Action>();

	void Awake()
	{
		PluginInstance = new SponsorPay.SponsorPayPlugin(this);
	}

	public void Answer(Action inAnswer)
	{
		answers.Add(inAnswer);
		Invoke("DeliverAnswers", 0);
	}

	private void DeliverAnswers()
	{
		List<Action> due = new List<Action>(answers);
		answers.Clear();
		foreach (Action answer in due)
		{
			answer();
		}
	}
}

namespace SponsorPay
{
	public enum SPLogLevel
	{
		Debug
	}

	public class SuccessfulCurrencyResponse
	{
		public double DeltaOfCoins;
		public string LatestTransactionId;
		public string CurrencyId;
		public string CurrencyName;
	}

	public class RequestError
	{
		public string Type;
		public string Code;
		public string Message;
	}

	public class SponsorPayPlugin
	{
		// The stand-in's settings: whether an offer is available, an error that an offer request
		// answers instead when set, how a shown video closes (CLOSE_FINISHED, CLOSE_ABORTED or
		// ERROR) and the coins a currency request answers.
		public bool offersAvailable = true;
		public string requestError;
		public string closeStatus = "CLOSE_FINISHED";
		public double deltaOfCoins;

		public event Action<bool> OnBrandEngageRequestResponseReceived;
		public event Action<string> OnBrandEngageRequestErrorReceived;
		public event Action<string> OnBrandEngageResultReceived;
		public event Action<string> OnNativeExceptionReceived;
		public event Action<SuccessfulCurrencyResponse> OnSuccessfulCurrencyRequestReceived;
		public event Action<RequestError> OnDeltaOfCoinsRequestFailed;

		private SponsorPayPluginMonoBehaviour behaviour;

		public SponsorPayPlugin(SponsorPayPluginMonoBehaviour inBehaviour)
		{
			behaviour = inBehaviour;
		}

		public string Start(string inAppId, string inUserId, string inSecurityToken)
		{
			return inAppId + ":" + inUserId;
		}

		public void RequestBrandEngageOffers(string inCredentialsToken, string inCurrencyName, bool inShowNotification, string inCurrencyId, string inPlacementId)
		{
			string error = requestError;
			if (error != null)
				behaviour.Answer(delegate() { OnBrandEngageRequestErrorReceived?.Invoke(error); });
			else
				behaviour.Answer(delegate() { OnBrandEngageRequestResponseReceived?.Invoke(offersAvailable); });
		}

		public void StartBrandEngage()
		{
			behaviour.Answer(delegate() { OnBrandEngageResultReceived?.Invoke(closeStatus); });
		}

		public void RequestNewCoins(string inCredentialsToken, string inCurrencyName, string inCurrencyId)
		{
			SuccessfulCurrencyResponse response = new SuccessfulCurrencyResponse { DeltaOfCoins = deltaOfCoins, LatestTransactionId = Guid.NewGuid().ToString(), CurrencyId = inCurrencyId, CurrencyName = inCurrencyName };
			behaviour.Answer(delegate() { OnSuccessfulCurrencyRequestReceived?.Invoke(response); });
		}

		public void EnableLogging(bool inEnable)
		{
		}

		public void SetLogLevel(SPLogLevel inLevel)
		{
		}

		public void AddParameters(Dictionary<string, string> inParameters)
		{
		}

		public void RemoveAllParameters()
		{
		}

		public void ShowBrandEngageRewardNotification(bool inShow)
		{
		}

		public void ShowVCSNotifications(bool inShow)
		{
		}

		public void ReportActionCompletion(string inActionId)
		{
		}

		public void ReportActionCompletion(string inCredentialsToken, string inActionId)
		{
		}

		public void RequestInterstitialAds(string inCredentialsToken, string inPlacementId)
		{
		}

		public void ShowInterstitialAd()
		{
		}
	}
}
