/*
 * Quest kinds grouped by how their reward is given; NoInterface is the default value.
 */
namespace DefaultNamespace.ModernQuestsSystem.Data
{
    public enum ModernQuestKindByReward
    {
	    NoInterface,
        InstantReward,
        NoDoubleReward,
        DoubleReward
    }
}
