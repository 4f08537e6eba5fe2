/*
 * Runs the scene's start-up, advances the clock, then checks that loading finished, item, breed
 * and bug charts hold expected entries, the user id was logged, the first reward-video button
 * shows its label, and nothing errored.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void StartLoadsEveryChartThenStartsTheRewardVideoForTheDen()
	{
		scene.Start();
		// Start's loading completes only after time moves on, so the asserts run after this
		// advance.
		Time.Advance(60);
		
		Assert.True(SceneControl.gameFullyLoaded);
		Assert.Contains("SceneControl: game fully loaded", log.ToString());
		Assert.Equal("Mini Tramp", scene.itemData.GetItemDefWithDefID(FurnitureDefIds.MINI_TRAMP).inGameName);
		Assert.Equal(5, scene.breedData.speciesDefs.Length);
		Assert.Equal(3, scene.bugData.patternDefs.Length);
		Assert.Contains("User Id: player_1", scene.uiLog.lines);
		Assert.True(scene.rewardVideoButtons[0].gameObject.activeInHierarchy);
		Assert.Equal("Free Stars!", scene.rewardVideoButtons[0].label.text);
		// An empty error log means start-up reported no errors.
		Assert.Equal("", errors.ToString());
	}
}
