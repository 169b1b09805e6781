/*
 * Supplies the list of quest link settings as ModernQuestsLinkValue entries.
 */
using System.Collections.Generic;

namespace DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data
{
    public interface IModernQuestsLinkData
    {
        List<ModernQuestsLinkValue> Get();
    }
}
