/*
 * Holds a dialog asset's character list and dialog list, and looks entries up by uid, by list
 * index or by event name. Enabling the asset publishes it through the static Instance property.
 */
using System.Collections.Generic;
using System.Linq;
using Dialogs.Models;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace Dialogs
{
    [CreateAssetMenu(fileName = "Dialogs", menuName = "Acme/Dialogs/Dialogs")]
    public class Dialogs : DownloadableScriptableObject
    {
        /// <summary>
        /// FormerlySerializedAs lets data saved under the field name "_dialogs" still load into
        /// this list.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_dialogs")]
        List<Character> _characters;

        [SerializeField, FormerlySerializedAs("_sound")]
        List<Dialog> _dialogs;

        public Character GetCharacter(string uid)
        {
            // Returns the first character whose Uid matches, or the default value when none does.
            return _characters.FirstOrDefault(x => x.Uid == uid);
        }

        public Dialog GetDialog(int index)
        {
            // ElementAtOrDefault returns the default value for an out-of-range index, such as -1
            // or Count, instead of throwing.
            return _dialogs.ElementAtOrDefault(index);
        }

        public Dialog GetDialog(string @event)
        {
            return _dialogs.FirstOrDefault(x => x.Event == @event);
        }

        public override void Clear()
        {
            
        }

        /// <summary>
        /// The loaded dialogs, for the phrases that look their speaker up.
        /// </summary>
        public static Dialogs Instance { get; private set; }

        private void OnEnable()
        {
            // Each enable overwrites Instance, so the asset enabled last is the one returned.
            Instance = this;
        }
    }
}
