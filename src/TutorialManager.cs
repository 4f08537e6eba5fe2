/// <summary>
/// The tutorial counts as done once quest TUT_COMPLETE's progress reaches its goal.
/// </summary>
public class TutorialManager : MonoSingleton<TutorialManager>
{
	public bool IsEntireTutorialCompleted()
	{
		return MonoSingleton<QuestData>.instance.IsQuestComplete(QuestDefIds.TUT_COMPLETE);
	}
}
