using System;

namespace DefaultNamespace
{
    /// <summary>
    /// The resource a diary record shows with: while the player holds it in hand or has it in the
    /// inventory.
    /// </summary>
    [Serializable]
    public class DiaryResource
    {
        public string Uid;
        public bool InHand;
        public bool InInventory;
    }
}
