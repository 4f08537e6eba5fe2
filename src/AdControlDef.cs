/// <summary>
/// A row of the AdControlChart: the reward-video timers and rewards from a player level up.
/// </summary>
[System.Serializable]
public class AdControlDef : CSVReaderItemBase
{
	public bool dontUseTimer;
	public bool useRewardTimer;
	public bool useGroupTimer;
	public bool showRewardCount;
	public int minLevel;
	public int rewardGroupCount;
	public int rewardValue;
	public int rewardVideoTimer;
	public int rewardGroupTimer;
	
	public override void LoadEntry ()
	{
		dontUseTimer 		= LoadBool("DontUseTimer");
		useRewardTimer 		= LoadBool("UseRewardTimer");
		useGroupTimer 		= LoadBool("UseGroupTimer");
		showRewardCount 	= LoadBool("ShowRewardCount");
		minLevel 			= LoadInt("MinLevel");
		rewardGroupCount 	= LoadInt("RewardGroupCount");
		rewardValue 		= LoadInt("RewardValue");
		rewardVideoTimer 	= LoadInt("RewardVideoTimer");
		rewardGroupTimer 	= LoadInt("RewardGroupTimer");
	}
}
