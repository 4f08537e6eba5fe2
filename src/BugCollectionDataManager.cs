using System.Collections.Generic;

/// <summary>
/// The player's bug collection: each pattern collected at least once.
/// </summary>
[System.Serializable]
public class BugCollectionDataManager
{
	public List<BugPatternDef> children = new List<BugPatternDef>();
	
	public void addChild(BugPatternDef inPattern)
	{
		if (!children.Contains(inPattern))
		{
			children.Add(inPattern);
		}
	}
}
