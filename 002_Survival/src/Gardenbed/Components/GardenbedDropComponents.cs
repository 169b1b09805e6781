using UnityEngine;

namespace Gardenbed.Components
{
    /// <summary>
    /// A drop the player may move about the garden bed; its selected child holds what it gives.
    /// </summary>
    public class GardenbedMovableDrop : MonoBehaviour
    {
        public GameObject SelectedGameObject;
    }

    /// <summary>
    /// The item an object holds: whether it is the player's, its model, how much it adds and its weight.
    /// </summary>
    public class ItemStorage : MonoBehaviour
    {
        public bool isPlayerItem;
        public StoredItem Item = new StoredItem();
        public int Increment;
        public int Elephant;

        public void SetItem(GameObject model) => Item.MulModel = model;

        [System.Serializable]
        public class StoredItem
        {
            public GameObject MulModel;
        }
    }

    /// <summary>
    /// A sprite drawn at the object's scale, or the custom one set on it.
    /// </summary>
    public class ScaledSprite : MonoBehaviour
    {
        public bool IsCustomSprite;
        public Sprite CustomSprite;
    }

    /// <summary>
    /// The animal an object stands for: its models and type, what it does, its random look, its reward and
    /// what it asks for, its speed and cooldowns.
    /// </summary>
    public class AnimalEntityData : MonoBehaviour
    {
        public GameObject Model;
        public GameObject[] ModelMulTypes = new GameObject[0];
        public GameObject SecondaryModel;
        public GameObject TertiaryModel;
        public int AnimalType;
        public string AnimalAction;
        public Vector2 RandomColorRange;
        public Vector2 RandomScaleRange;
        public bool RandomColor;
        public bool RandomScale;
        public bool RandomSize;
        public Vector2Int RewardRange;
        public string Reward;
        public string RequireItem;
        public float Speed;
        public float SpawnCooldown;
        public float HarvestCooldown;
        public float AssistanceRange;
        public float FleeingHoldTime;
        public string AnimalEntityGroup;
    }

    /// <summary>
    /// The plant an object stands for: its model and seeds, its random look, its harvest and stages, where
    /// it grows.
    /// </summary>
    public class GrowableEntityData : MonoBehaviour
    {
        public Sprite Model;
        public string[] Seeds;
        public Vector2 RandomColorRange;
        public Vector2 RandomScaleRange;
        public string RequiredLoot;
        public bool UnlimitedHarvest;
        public bool Harvested;
        public bool CanHarvest;
        public int CountToStage;
        public string RequiredSeed;
        public int FixHarvestStage;
        public float AuraRadius;
        public string Gardenbed;
        public LayerMask MaskLayer;
        public float MinRainLVL;
        public float DownYLevel;
        public int VariantID;
        public float SizeMulti;
        public bool AnimateHarvest;
        public bool HaveDiffNamesForStages;
        public string GrowableEntityGroup;
    }

    /// <summary>
    /// A plant the player works: the model it shows now.
    /// </summary>
    public class GrowableInteractable : MonoBehaviour
    {
        public GameObject CurrentModel;
    }
}
