using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Survival.Scales.Interfaces;
using Survival.Scales.Statuses;

namespace Survival.Models
{
    [System.Serializable]
    public class PlayerStatus
    {
        public const string HEALTH = "Health";
        public const string HUNGER = "Hunger";
        public const string THIRST = "Thirst";

        public readonly IStatus Health;
        public readonly IStatus Hunger;
        public readonly IStatus Thirst;

        private List<IStatus> _statuses;

        /// <summary>
        /// Each status is made from the settings of its uid, starting at its Start value.
        /// </summary>
        public PlayerStatus(StatusesSettings settings)
        {
            Health = new Status(settings.Settings.First(x => x.Uid == HEALTH));
            Hunger = new Status(settings.Settings.First(x => x.Uid == HUNGER));
            Thirst = new Status(settings.Settings.First(x => x.Uid == THIRST));
        }

        /// <summary>
        /// Built lazily on first access in the fixed order Health, Hunger, Thirst.
        /// </summary>
        public List<IStatus> Statuses => _statuses ?? (_statuses = new List<IStatus>(new[] { Health, Hunger, Thirst }));

        public IStatus GetStatus(string uid)
        {
            // Returns null for an unknown uid. Callers should compare against the HEALTH, HUNGER
            // and THIRST constants.
            return Statuses.FirstOrDefault(x => x.Uid == uid);
        }

        /// <summary>
        /// Whether the player is dead, where they last stood, and how long they have played.
        /// </summary>
        public bool Dead;
        public Vector3 LastPosition;
        public int AllGameTimeInSeconds;

        /// <summary>
        /// A new player's status: alive, every status at its start value, nowhere yet.
        /// </summary>
        public void SetDefaults()
        {
            Dead = false;
            LastPosition = Vector3.zero;
            foreach (var status in Statuses)
                status?.SetValue(status.Start);
        }

        public bool IsSwiming;

        /// <summary>
        /// A status by its event type ("hp", "water", "food") or its uid.
        /// </summary>
        public IStatus this[string type] => type == "hp" ? Health : type == "water" ? Thirst : type == "food" ? Hunger : GetStatus(type);

        /// <summary>
        /// The body part a thing dresses (an IconUids name), by its kind; null for a thing that isn't worn.
        /// </summary>
        public string GetBodyByUid(string uid) => Things.Models.Items.Instance?.GetOrNull(uid)?.Kind switch
        {
            Things.Enums.ThingClass.Hat => Survival.Player3d.IconUids.HAT,
            Things.Enums.ThingClass.Headress => Survival.Player3d.IconUids.HOOD,
            Things.Enums.ThingClass.Boots or Things.Enums.ThingClass.Shoes => Survival.Player3d.IconUids.BOOTS,
            Things.Enums.ThingClass.Gloves => Survival.Player3d.IconUids.GLOVES,
            Things.Enums.ThingClass.Pants => Survival.Player3d.IconUids.PANTS,
            Things.Enums.ThingClass.Clothes or Things.Enums.ThingClass.Cape => Survival.Player3d.IconUids.SHIRT,
            Things.Enums.ThingClass.Body => Survival.Player3d.IconUids.BELT,
            _ => null
        };

        /// <summary>
        /// Whether the equipment wears a thing on that body part.
        /// </summary>
        public bool HasBody(string body, Containers.IStorage equipment) => equipment.Any(c => !c.IsEmpty() && GetBodyByUid(c.Thing.Uid) == body);

        /// <summary>
        /// Raises a status by the amount (up to its maximum); the status's uid and its new value.
        /// </summary>
        public KeyValuePair<string, double> Add(string uid, int amount)
        {
            var status = GetStatus(uid);
            status.SetValue(Mathf.Clamp(status.Value + amount, 0, status.Maximum));
            return new KeyValuePair<string, double>(uid, status.Value);
        }
    }
}
