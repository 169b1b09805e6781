using UnityEngine;

namespace Survival.Scales.Interfaces
{
    /// <summary>
    /// Characteristics are addressed by string uid.
    /// </summary>
    public interface ICharacteristicManager
    {
        string GetAllInfo();
        ICharacteristic GetCharacteristic(string uid);
        void Change(string uid, ChangesData data);
        /// <summary>
        /// Starts a characteristic with an initial value; handling of a duplicate uid depends on
        /// the implementation.
        /// </summary>
        void AddCharacteristic(string uid,int value);
        void Save();
        void Load();
        void New();
        int Value(CharacteristicType type);
        ICharacteristic Get(CharacteristicType type);
        /// <summary>
        /// The rate at which characteristics recover now, and the night's rate the sun scales it by.
        /// </summary>
        float RecoveryMultiply { get; set; }
        float NightTimeRecoveryMultiply { get; }

        /// <summary>
        /// Whether the player's characteristics take a passive hit instead of the armour; off unless an
        /// implementation says so.
        /// </summary>
        bool IsCharacteristic => false;

        /// <summary>
        /// How much each characteristic lacks to its maximum, by uid.
        /// </summary>
        System.Collections.Generic.Dictionary<string, int> ChangeCharacteristics();
    }
}
