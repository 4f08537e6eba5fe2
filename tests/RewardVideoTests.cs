using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class RewardVideoTests : SceneTest
{
	private Button button;
	
	public RewardVideoTests()
	{
		button = scene.rewardVideoButtons[0];
	}
	
	[Fact]
	public void AWatchedAdGivesTheLevelsStarsThenTheCooldowns()
	{
		scene.Start();
		Time.Advance(4);
		Assert.True(button.gameObject.activeInHierarchy);
		Assert.Equal("Free Stars!", button.label.text);
		
		WatchAd();
		Assert.Equal("Would you like to watch an ad for Stars?", scene.popupWatchAd.dialogText);
		Assert.Equal("Free Stars", scene.popupWatchAd.titleLabel.text);
		Assert.False(scene.popupWatchAd.gameObject.activeInHierarchy);
		Assert.True(scene.popupStarGift.gameObject.activeInHierarchy);
		Assert.Equal("You Got 10 Stars!", scene.popupStarGift.titleLabel.text);
		Assert.Equal("You Got Some Stars", scene.popupStarGift.labelDescription.text);
		
		scene.popupStarGift.buttonRewardVideo.Press();
		Assert.Equal(10, scene.playerData.stars);
		Assert.False(scene.popupStarGift.gameObject.activeInHierarchy);
		Assert.Equal("5601", scene.popupStarGift.localizedTitle.key);
		// The first ad starts a 180-second wait shown as 00:03:00; one advanced second later it
		// reads 00:02:59.
		Assert.Equal(new[] { "00:03:00", "1" }, new[] { button.label.text, button.label2.text });
		Time.Advance(1);
		Assert.Equal("00:02:59", button.label.text);
		button.Press();
		Assert.False(scene.popupWatchAd.gameObject.activeInHierarchy);
		
		Time.Advance(179);
		Assert.Equal("Free Stars!", button.label.text);
		WatchAd();
		scene.popupStarGift.buttonRewardVideo.Press();
		Assert.Equal(20, scene.playerData.stars);
		// After 1 + 179 = 180 seconds the button is free again, and this second ad is expected to
		// start a two-hour wait instead, with the button disabled.
		Assert.Equal("02:00:00", button.label.text);
		Assert.True(button.disabled);
	}
	
	[Fact]
	public void AFailedOrAbortedAdWarnsAndGivesNoStars()
	{
		scene.Start();
		Time.Advance(3);
		SponsorPayPluginMonoBehaviour.PluginInstance.closeStatus = "ERROR";
		WatchAd();
		Assert.Equal("Ad Error", scene.popupWarning.titleLabel.text);
		Assert.Equal("There Was An Error With The Reward Video", scene.popupWarning.dialogText);
		Assert.False(button.gameObject.activeInHierarchy);
		scene.popupWarning.buttonRewardVideo.Press();
		Assert.False(scene.popupWarning.gameObject.activeInHierarchy);
		Assert.Equal("5607", scene.popupWarning.localizedTitle.key);
		Time.Advance(3);
		Assert.True(button.gameObject.activeInHierarchy);
		Assert.Equal("Free Stars!", button.label.text);
		
		SponsorPayPluginMonoBehaviour.PluginInstance.closeStatus = "CLOSE_ABORTED";
		WatchAd();
		Assert.True(scene.popupWarning.gameObject.activeInHierarchy);
		Assert.Equal("Ad Aborted", scene.popupWarning.titleLabel.text);
		Assert.Equal("Sorry, you must watch the entire ad to get your reward", scene.popupWarning.dialogText);
		Assert.Equal(0, scene.playerData.stars);
	}
	
	[Fact]
	public void AServerDrivenRewardShowsTheStarsGranted()
	{
		scene.assetBundleControl.downloadedCharts = new TextAsset[] { new TextAsset("DontUseTimer,UseRewardTimer,UseGroupTimer,ShowRewardCount,MinLevel,RewardGroupCount,RewardValue,RewardVideoTimer,RewardGroupTimer\n0,1,1,1,1,2,0,180,3600\n") { name = "AdControlChart" } };
		scene.Start();
		SponsorPayPluginMonoBehaviour.PluginInstance.deltaOfCoins = 15;
		Time.Advance(3);
		WatchAd();
		Time.Advance(0);
		Assert.Equal("You Got 15 Stars!", scene.popupStarGift.titleLabel.text);
		scene.popupStarGift.buttonRewardVideo.Press();
		Assert.Equal(15, scene.playerData.stars);
	}
	
	[Fact]
	public void AnErrorOrNoOffersHideTheButtonsUntilTheRecheck()
	{
		scene.Start();
		SponsorPayPluginMonoBehaviour.PluginInstance.requestError = "Network timeout";
		Time.Advance(3);
		Assert.False(button.gameObject.activeInHierarchy);
		Assert.Contains("MBE Offer Status: Error:\nNetwork timeout", scene.uiLog.lines);
		
		SponsorPayPluginMonoBehaviour.PluginInstance.requestError = null;
		SponsorPayPluginMonoBehaviour.PluginInstance.offersAvailable = false;
		Time.Advance(180);
		Assert.False(button.gameObject.activeInHierarchy);
		
		SponsorPayPluginMonoBehaviour.PluginInstance.offersAvailable = true;
		Time.Advance(179);
		Assert.False(button.gameObject.activeInHierarchy);
		// The clock now stands at 3 + 180 + 179 + 1 = 363 seconds; offers were restored at the 183
		// mark, but the button is expected back only now.
		Time.Advance(1);
		Assert.True(button.gameObject.activeInHierarchy);
		Assert.Equal("Free Stars!", button.label.text);
	}
	
	[Fact]
	public void AnIPhoneStartsTheSDKWithItsOwnCredentials()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		scene.Start();
		Assert.Contains("App Id: YOUR_IOS_TEST_APP_ID", scene.uiLog.lines);
	}
	
	[Fact]
	public void AnotherPlayersDenStartsNoAds()
	{
		UserControl.IsMyDen = false;
		scene.Start();
		Time.Advance(60);
		
		// The SDK is never started, yet the scene is still expected to finish loading.
		Assert.DoesNotContain("Start Fyber SDK", scene.uiLog.lines);
		Assert.False(button.gameObject.activeInHierarchy);
		Assert.True(SceneControl.gameFullyLoaded);
	}
	
	[Fact]
	public void CooldownsAreKeptPerPlayerAcrossPauseAndSwitch()
	{
		// Each saved timer holds a player name, a time written in the invariant culture, a number
		// of seconds and a count, and ends with "?"; entries are joined one after another.
		string player2 = "player_2," + DateTime.Now.ToString(CultureInfo.InvariantCulture) + ",600,0?";
		PlayerPrefs.SetString("RewardVideoTimer", player2);
		scene.Start();
		Time.Advance(3);
		scene.sponsorPaySDK.gameObject.SendMessage("OnApplicationPause", true);
		Assert.Equal(player2, PlayerPrefs.GetString("RewardVideoTimer"));
		scene.sponsorPaySDK.gameObject.SendMessage("OnApplicationPause", false);
		Time.Advance(3);
		Assert.Equal("Free Stars!", button.label.text);
		
		// The ad is watched under a German culture and the timers are read back under US English;
		// a countdown still near 00:02:5x shows the saved time survives the switch.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		WatchAd();
		Assert.EndsWith(",180,0?", PlayerPrefs.GetString("RewardVideoTimer"));
		scene.sponsorPaySDK.gameObject.SendMessage("OnApplicationPause", true);
		string saved = PlayerPrefs.GetString("RewardVideoTimer");
		Assert.StartsWith(player2 + "player_1,", saved);
		Assert.EndsWith(",180,1?", saved);
		Assert.False(button.gameObject.activeInHierarchy);
		
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		scene.sponsorPaySDK.gameObject.SendMessage("OnApplicationPause", false);
		Time.Advance(3);
		Assert.True(button.gameObject.activeInHierarchy);
		Assert.StartsWith("00:02:5", button.label.text);
		
		// player_2's entry, saved at the test's start with 600 seconds, comes first after the
		// switch, and the button is expected hidden.
		scene.sponsorPaySDK.SwitchUser();
		saved = PlayerPrefs.GetString("RewardVideoTimer");
		Assert.StartsWith("player_2,", saved);
		Assert.Contains("?player_1,", saved);
		Assert.False(button.gameObject.activeInHierarchy);
	}
	
	private void WatchAd()
	{
		button.Press();
		Assert.True(scene.popupWatchAd.gameObject.activeInHierarchy);
		scene.popupWatchAd.Yes();
		Assert.True(button.disabled);
		Time.Advance(0);
	}
}
