using System;
using System.Linq;
using Containers.Models;
using DG.Tweening;
using Things.Models;
using UnityEngine;

namespace Survival.Models
{
    /// <summary>
    /// Serializable so Unity can store recipes as plain data on the serialized objects that hold
    /// them.
    /// </summary>
    [Serializable]
    public class StationRecipe
    {
        /// <summary>
        /// The explicit numbers are what gets serialized. Reordering or renumbering the entries
        /// would change the meaning of recipes that are already stored.
        /// </summary>
        public enum Type
        {
            Normal = 0,
            Premium = 1,
            Free = 2
        }


        public string Uid;
        public int Level;
        public int SpeedUpTime;
        public Ingredient[] Consume;
        public Ingredient[] Result;
        public Type RecipeType;
        /// <summary>
        /// Kept private with SerializeField so Unity still serializes it while code goes through
        /// Duration.
        /// </summary>
        [SerializeField] private int _duration;

        /// <summary>
        /// Value fields are copied directly. Consume and Result are passed through CloneIngredients
        /// instead of being assigned, so the copy does not reuse the same array references.
        /// </summary>
        public StationRecipe Clone()
        {
            var recipe = new StationRecipe();

            recipe.Uid = Uid;
            recipe.Level = Level;
            recipe.SpeedUpTime = SpeedUpTime;
            recipe.Duration = Duration;
            recipe.Consume = CloneIngredients(Consume);
            recipe.Result = CloneIngredients(Result);
            recipe.RecipeType = RecipeType;

            return recipe;
        }

        public int Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        private Ingredient[] CloneIngredients(Ingredient[] ingredients)
        {
            return ingredients == null ? null : Array.ConvertAll(ingredients, x => x.Clone());
        }

        public void Inject(Items db)
        {
            foreach (var ingredient in Consume)
                ingredient.Item = db.Get(ingredient.Thing);
            foreach (var ingredient in Result)
                ingredient.Item = db.Get(ingredient.Thing);
        }

        /// <summary>
        /// Takes the cells to check against this recipe.
        /// </summary>
        public bool CanCreate(Cell[] cells)
        {
            return Array.TrueForAll(Consume, x => cells.Where(c => c.Contains(x.Thing)).Sum(c => c.Quantity) >= x.Amount);
        }

        /// <summary>
        /// How many of its (first) result the recipe makes.
        /// </summary>
        public int Count => Result != null && Result.Length > 0 ? Result[0].Amount : 0;

        /// <summary>
        /// What a free recipe is picked with (QuestStationsHelper): the station holding the recipe (set
        /// as the station is injected), the player's cooking record, the settings, whether it is open.
        /// </summary>
        [NonSerialized] public Station StationData;
        [NonSerialized] public MainCharacter SurvivalMainCharacter = MainCharacter.Player;
        [NonSerialized] public Settings SettingsManager = Settings.Game;
        public OpenState OpenCondition = new OpenState();

        public int hours => Duration / 3600;
        public int minutes => Duration / 60 % 60;
        public int seconds => Duration % 60;

        public Item Item => Result != null && Result.Length > 0 ? Result[0].Item : null;

        [Serializable]
        public class OpenState
        {
            public bool Open;
        }

        public class MainCharacter
        {
            public static readonly MainCharacter Player = new MainCharacter();
            public readonly Record CharacterData = new Record();

            public class Record
            {
                public readonly System.Collections.Generic.List<string> FreeCookRecipes = new System.Collections.Generic.List<string>();
                public readonly System.Collections.Generic.List<string> ExplodedItemsInThisLocation = new System.Collections.Generic.List<string>();
                public readonly ClosePoints CloseStationRecipePoint = new ClosePoints();
            }

            public class ClosePoints
            {
                public readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> CloseReceiptsInStations = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            }
        }

        public class Settings
        {
            public static readonly Settings Game = new Settings();
            public DefaultNamespace.ExtraSettings ExtraSettings;
        }

        public string Key => Uid;

        public int level => Level;

        public string uid => Uid;

        /// <summary>
        /// Its first ingredient, what it makes, its quality's coefficient; the sets of its ingredients for
        /// count makings against a storage's things.
        /// </summary>
        public Ingredient Input => Consume?.FirstOrDefault();

        public string Output => Result?.FirstOrDefault()?.Uid;

        public QualityCoefficient Coefficient = new QualityCoefficient();

        [Serializable]
        public class QualityCoefficient
        {
            public float Percent;
        }

        public System.Collections.Generic.IEnumerable<Containers.Models.StockIngredientItemSet> Checks(Containers.Controllers.CellContainer storage, long count) =>
            new[] { new Containers.Models.StockIngredientItemSet(storage.Cells.ToList(), Consume, count) };

        /// <summary>
        /// What the recipe shows: its result's icon, the icon of its statistic, the most it makes.
        /// </summary>
        public Sprite Sprite => Item == null ? null : Resources.Load<Sprite>(Item.Icon);

        public Sprite StatisticsIcon;

        public int Max => Result?.Sum(x => x.Amount) ?? 0;

        /// <summary>
        /// A job of three minutes or less, skipped at once.
        /// </summary>
        public bool IsThreeMinutesSkip() => Duration <= 180;

        public Ingredient GetInput(int index) => Consume[index];

        public bool IsHiFi => RecipeType == Type.Premium;

        public string Tag => Uid;

        /// <summary>
        /// The recipe's time in ms.
        /// </summary>
        public int Time => Duration * 1000;

        /// <summary>
        /// As a description card shows the recipe: its uid, what it takes, and its name's and text's keys.
        /// </summary>
        public string UId => Uid;
        public Ingredient[] Ingredients => Consume;
        public string Name => Uid;
        public string Description => $"{Uid}_DESCRIPTION";

        /// <summary>
        /// Its inputs as a slot screen lays them (five slots, null where unused): the thing's index
        /// in the database and the recipe's time; its result's icon.
        /// </summary>
        public class SlotItem
        {
            public int Index;
            public int Time;
        }

        public SlotItem[] items => Enumerable.Range(0, 5).Select(i => Consume != null && i < Consume.Length
            ? new SlotItem { Index = Items.Instance.AllItems.IndexOf(Consume[i].Item), Time = Duration } : null).ToArray();

        public string Icon => Item?.Icon;

        /// <summary>
        /// As a station's upgrade table matches and weighs it: its uid and its kind.
        /// </summary>
        public string item => Uid;
        public Type itemType => RecipeType;

        /// <summary>
        /// Its key, the recipe after it at its station (none after the last), and the things it takes
        /// besides its ingredients.
        /// </summary>
        public string GetKey() => Uid;

        public StationRecipe Follow => StationData?.Recipes == null ? null : System.Array.IndexOf(StationData.Recipes, this) is var i && i >= 0 && i + 1 < StationData.Recipes.Length ? StationData.Recipes[i + 1] : null;

        public Ingredient[] Additional = new Ingredient[0];
    }
}
