/// <summary>
/// One of the player's quests: done once its progress reaches its goal. isBug is 1 for a quest
/// that every collected bug advances.
/// </summary>
[System.Serializable]
public class PlayerQuestDef
{
	public string questID = "-1";
	public int isBug;
	public int progress;
	public int goal = 1;
}
