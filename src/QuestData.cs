/*
 * Finds the player's quests by ID to test whether they are complete or to add progress. An unknown
 * ID logs an error, counts as not complete and changes nothing.
 */
using UnityEngine;

/// <summary>
/// The player's quests, as the scene sets them.
/// </summary>
public class QuestData : MonoSingleton<QuestData>
{
	public PlayerQuestDef[] playerQuestDefs;
	
	public bool IsQuestComplete(string inQuestID)
	{
		PlayerQuestDef quest = GetPlayerQuestDefWithID(inQuestID);
		// Progress past the goal still counts as complete: progress 4 against goal 3 passes.
		return quest != null && quest.progress >= quest.goal;
	}
	
	public void IncrementQuestWithID(string inQuestID, int inAmount)
	{
		PlayerQuestDef quest = GetPlayerQuestDefWithID(inQuestID);
		
		if (quest != null)
		{
			// Progress is not capped at the goal and can go past it.
			quest.progress += inAmount;
		}
	}
	
	private PlayerQuestDef GetPlayerQuestDefWithID(string inQuestID)
	{
		foreach (PlayerQuestDef quest in playerQuestDefs)
		{
			if (quest.questID == inQuestID)
			{
				return quest;
			}
		}
		
		Debug.LogError("Cannot find Player Quest with ID: " + inQuestID);
		return null;
	}
}
