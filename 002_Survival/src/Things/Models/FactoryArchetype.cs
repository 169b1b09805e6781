using System;
using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// What an item's prefab makes: the item (its uid and its place in the recipes' order).
    /// </summary>
    public interface IFactoryArchetype
    {
        ArchetypeItem Item { get; }
    }

    [Serializable]
    public class ArchetypeItem
    {
        public string Uid;
        public int Key;
    }

    /// <summary>
    /// The part of an item's prefab that tells what it is.
    /// </summary>
    public class ArchetypeController : MonoBehaviour, IFactoryArchetype
    {
        [SerializeField] private ArchetypeItem _item;

        public ArchetypeItem Item => _item;

        public IFactoryArchetype Archetype => this;
    }

    /// <summary>
    /// A set of ingredients the item's prefab is made from; one prefab may hold several.
    /// </summary>
    public interface IFactoryIngredients
    {
        int CountStashes { get; }

        bool IsVisible { get; }

        ProviderReference Ingrediets { get; }
    }

    public class FactoryIngredients : MonoBehaviour, IFactoryIngredients
    {
        [field: SerializeField] public int CountStashes { get; set; }

        [field: SerializeField] public bool IsVisible { get; set; }

        [field: SerializeField] public ProviderReference Ingrediets { get; set; }
    }

    /// <summary>
    /// The ingredients a set takes.
    /// </summary>
    [Serializable]
    public class ProviderReference
    {
        public Ingredient[] Items;
    }

    /// <summary>
    /// The recipes a crafting slot shows.
    /// </summary>
    public interface IFactoryController
    {
        Recipe[] Recipes { get; }
    }

    public class FactoryController : IFactoryController
    {
        public FactoryController(Recipe[] recipes) => Recipes = recipes;

        public Recipe[] Recipes { get; }
    }

    /// <summary>
    /// The items' spreadsheet: each item with its prefab.
    /// </summary>
    public class SpreadsheetItems : ScriptableObject
    {
        public SpreadsheetItem[] Items;
    }

    [Serializable]
    public class SpreadsheetItem
    {
        public GameObject Prefab;
    }
}
