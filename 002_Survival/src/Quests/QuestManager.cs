namespace Quests
{
    public class QuestManager
    {
    }
}
