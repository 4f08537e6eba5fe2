/*
 * Checks that collecting a bug pattern reaches every place that counts it: the pattern's owned
 * number, two player quests, the spawner's total, the collection screen and the collected-bug
 * counts.
 */
using UnityEngine;
using Xunit;

public class BugDataTests : SceneTest
{
	[Fact]
	public void CollectingABugCountsItEverywhere()
	{
		scene.Start();
		BugData bugs = scene.bugData;
		PlayerQuestDef bugQuest = scene.questData.playerQuestDefs[2];
		PlayerQuestDef ladybugQuest = scene.questData.playerQuestDefs[3];
		scene.bugSpawner.totalSpawnedBugs = 5;
		
		bugs.CollectBugWithPatternID(0);
		BugPatternDef ladybug = bugs.GetPatternDefWithID(0);
		Assert.Equal(1, ladybug.ownedNumber);
		Assert.Equal(new[] { 1, 1 }, new[] { bugQuest.progress, ladybugQuest.progress });
		Assert.Equal(4, scene.bugSpawner.totalSpawnedBugs);
		Assert.Contains(ladybug, scene.bugCollection.dataManager.children);
		Assert.Equal(1, scene.countData.counts[CountType.BugCollected]["B00"]);
		
		bugs.CollectBugWithPatternID(1);
		// The second pattern counts only for the first of the two quests; the other stays at 1.
		Assert.Equal(new[] { 2, 1 }, new[] { bugQuest.progress, ladybugQuest.progress });
		
		// An unknown pattern ID still lowers the spawner's total but adds nothing to the
		// collection, and is reported through Debug.LogError, which SceneTest routes into errors.
		bugs.CollectBugWithPatternID(9);
		Assert.Equal(3, scene.bugSpawner.totalSpawnedBugs);
		Assert.Equal(2, scene.bugCollection.dataManager.children.Count);
		Assert.Contains("BugPattern 9 Not found", errors.ToString());
		
		for (int i = 0; i < 3; i++)
		{
			BugPatternDef pattern = bugs.patternDefs[i];
			Assert.Equal("icn_bug_pattern_0" + (i + 1), pattern.iconName);
			Assert.Equal(i, pattern.guid);
			Assert.Same(bugs.patternTextures[i], pattern.patternTex);
			Assert.Same(pattern, pattern.serializer.owner);
		}
		Assert.Equal("Ladybug", ladybug.patternName);
		Assert.False(scene.questData.IsQuestComplete("801"));
	}
}
