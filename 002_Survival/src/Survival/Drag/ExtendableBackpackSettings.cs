/*
 * Holds the backpack and storage upgrade tables as an editor-created asset. Each StorageModel has
 * a uid and an array of levels, and each level has a size, a cost and a video count. Every uid
 * lookup goes through GetModel, which searches only _models; _paidModels is read only by
 * GetSizeBackpackForItem. A current size becomes a level index by exact match, and the upgrade
 * methods step from that index to the next level, staying on the last one.
 */
using System.Linq;
using Containers;
using Containers.Models;
using UnityEngine;

namespace Survival.Drag
{
    [CreateAssetMenu(menuName = Utils.Macros.UI + "BackpackExtendableSettings")]
    public class ExtendableBackpackSettings : ScriptableObject
    {
        public int ExtendStorageMaxSize;

        /// <summary>
        /// The backpack's cells per column, and how many columns an extension adds.
        /// </summary>
        public int CellsColumn = 5;
        public int ExtensionAmountColumn = 1;

        [SerializeField] private BackpackVariants[] _backpackVariants;
        [SerializeField] private StorageModel[] _models;
        [SerializeField] private StorageModel[] _paidModels;
        [SerializeField] private StorageModel[] _iosModels;

        /// <summary>
        /// Built on the first read of storage and then kept, so later edits to _models are not
        /// reflected. Each Storage gets the model's uid, its first level's size (0 when it has no
        /// levels) and a third argument of 0.
        /// </summary>
        private IStorage[] _storage;

        /// <summary>
        /// A storage for each model, as many cells as its first level.
        /// </summary>
        public IStorage[] storage => _storage ??= _models
            .Select(model => (IStorage)new Storage(model.Uid, model.Levels.Length > 0 ? model.Levels[0].Size : 0, 0)).ToArray();

        public BackpackVariants[] GetVariants()
        {
            return _backpackVariants;
        }

        /// <summary>
        /// Looks only in _paidModels and returns the first level's size of the first model with
        /// that uid, or 0 when no model matches.
        /// </summary>
        public int GetSizeBackpackForItem(string item)
        {
            return _paidModels.Any(x => x.Uid == item) ? _paidModels.First(x => x.Uid == item).Levels[0].Size : 0;
        }

        /// <summary>
        /// Worked example with level sizes 10, 20 and 30: size 10 maps to index 0, NextSize gives
        /// 20, which maps to index 1, so nextSize is 20 with level 1's cost. Size 30 stays at 30
        /// with the last level's cost. A size not in the table maps to index 0 and so yields level
        /// 1.
        /// </summary>
        public void Next(string uid, int size, out int nextSize, out int nextCost)
        {
            StorageModel model = GetModel(uid);
            StorageModel.Level current = model.Levels[CurrentLevel(uid, size)];
            StorageModel.Level next = model.Levels[CurrentLevel(uid, NextSize(uid, current.Size))];
            nextSize = next.Size;
            nextCost = next.Cost;
        }

        public int GetMaxSize(string uid)
        {
            StorageModel model = GetModel(uid);
            return model != null ? model.Levels[model.Levels.Length - 1].Size : 0;
        }

        /// <summary>
        /// Returns the highest level index, e.g. 2 for three levels, or 0 for an unknown uid.
        /// </summary>
        public int Maxlevel(string uid)
        {
            StorageModel model = GetModel(uid);
            return model != null ? model.Levels.Length - 1 : 0;
        }

        /// <summary>
        /// Returns the index of the first level whose size equals size exactly. Zero or negative
        /// sizes, an unknown uid and sizes not in the table all give 0, the same result as the
        /// first level.
        /// </summary>
        public int CurrentLevel(string uid, int size)
        {
            if (size <= 0)
                return 0;

            StorageModel model = GetModel(uid);
            if (model == null)
                return 0;

            for (int i = 0; i < model.Levels.Length; i++)
            {
                if (model.Levels[i].Size == size)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// Gives the size of the level after the one matching size, or size itself at the last
        /// level. With sizes 10, 20 and 30, an input of 20 gives 30 and an input of 30 gives 30.
        /// Non-positive sizes and unknown uids give 0.
        /// </summary>
        public int NextSize(string uid, int size)
        {
            if (size <= 0)
                return 0;

            StorageModel model = GetModel(uid);
            if (model == null)
                return 0;

            int index = CurrentLevel(uid, size);
            return index == model.Levels.Length - 1 ? size : model.Levels[index + 1].Size;
        }

        /// <summary>
        /// Returns the first model with that uid, or null when none matches.
        /// </summary>
        private StorageModel GetModel(string uid) => _models.FirstOrDefault(sm => sm.Uid == uid);

        /// <summary>
        /// Levels outside 0..Length-1 and unknown uids give 0 instead of an index error; GetVideo
        /// below follows the same rule.
        /// </summary>
        public int GetCost(string uid, int level)
        {
            var model = GetModel(uid);
            return model != null && level >= 0 && level < model.Levels.Length ? model.Levels[level].Cost : 0;
        }

        public int GetVideo(string uid, int level)
        {
            var model = GetModel(uid);
            return model != null && level >= 0 && level < model.Levels.Length ? model.Levels[level].Video : 0;
        }

        /// <summary>
        /// Steps through levels the same way as the two-output Next, and also reports the next
        /// level's video count.
        /// </summary>
        public void Next(string uid, int size, out int nextSize, out int nextCost, out int nextVideo)
        {
            StorageModel model = GetModel(uid);
            StorageModel.Level current = model.Levels[CurrentLevel(uid, size)];
            StorageModel.Level next = model.Levels[CurrentLevel(uid, NextSize(uid, current.Size))];
            nextSize = next.Size;
            nextCost = next.Cost;
            nextVideo = next.Video;
        }

        public int GetFirstSize(string uid) => GetModel(uid)?.Levels[0].Size ?? 0;

        /// <summary>
        /// The recipes the cashier, the storage and the backpacks make (market packs, the storage's
        /// mod, moving a backpack up a size).
        /// </summary>
        public string Market500;
        public string Market1000;
        public string Market1200;
        public string ModRecipe;
        public string TransferBackpack1To2;
        public string TransferBackpack2To3;

        /// <summary>
        /// The extendable backpack's sizes and costs by the number of its extension (its model's levels).
        /// </summary>
        public int[] slots => _models[0].Levels.Select(l => l.Size).ToArray();

        public int[] costs => _models[0].Levels.Select(l => l.Cost).ToArray();
    }

    /// <summary>
    /// Serialized data for one storage kind; its level array is indexed by upgrade level, and each
    /// level's values are plain fields set in the editor.
    /// </summary>
    [System.Serializable]
    public class StorageModel
    {
        public StorageModel.Level[] Levels => _levels;
        
        [SerializeField] private string _uid;
        [SerializeField] private Level[] _levels;

        public string Uid => _uid;

        [System.Serializable]
        public class Level
        {
            public int Size;
            public int Cost;
            public int Video;
        }
    }
}
