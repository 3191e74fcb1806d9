/// <summary>
/// Mini tutorial bit flags (TutorialStep) of the repeatable tutorials that unlock main menu features.
/// </summary>
public static class TutorialCollectId_MiniMap
{
	public const int RABBIT_UNLOCK_QUEST = TutorialStep.Step_mini_quest;
	public const int RABBIT_UNLOCK_TOWER = TutorialStep.Step_mini_tower;
	public const int RABBIT_UNLOCK_PVP = TutorialStep.Step_mini_pvp;
	public const int RABBIT_UNLOCK_HONOURPOINT = TutorialStep.Step_mini_honor;
	public const int RABBIT_UNLOCK_MAIL = TutorialStep.Step_mini_mail;
	public const int RABBIT_UNLOCK_SOCIAL = TutorialStep.Step_mini_social;
	public const int RABBIT_UNLOCK_FUSION = TutorialStep.Step_mini_fuse;
}
