/*
 * Uses the _npcKey of the object's DialogNPCHandler component as the description key, so Check and
 * Act both work from that NPC key.
 */
using Acme.Localization.Controllers;
using Survival.Scales.DataBase;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    /// <summary>
    /// Class for talking to NPC
    /// </summary>
    public class ItemHandler3 : AbstractItemHandler
    {
        protected override string Get(GameObject go)
        {
            return go.GetComponent<Common.DialogNPC.DialogNPCHandler>()._npcKey;
        }
    }
}
