/*
 * Shows the description pop-up for an item, food, found item, cloth, station or station recipe. It
 * picks one of four serialized sub-views, fills it from the injected item and station data, and
 * plays a scale-and-fade animation on this container. Init looks up the item by uid, builds the
 * chosen sub-view's effects and buttons, keeps it in _currentActive and returns it. Button
 * callbacks reach the station manager, the HUD controls and PutInPlayer, either directly or
 * through Make. Hide reverses the animation and deactivates the object when its fade ends, and
 * Active kills running tweens first so that a pending hide cannot cut off a new show.
 */
using System;
using System.Linq;
using Acme.Localization.Controllers;
using DG.Tweening;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales.DataBase;
using Survival.Signals;
using InteractableDescription.Enums;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using Zenject;
using ItemType = Things.Enums.ThingClass;

namespace InteractableDescription.Views
{
    public class ItemDescriptionView : BaseDescription
    {
        [Inject] private LocalizationManager _localization;
        [Inject] private DiContainer _di;
        [Inject] private Items _items;
        [Inject] private SelectionManager _selectionManager;
        [Inject] private Stations _stations;
        [Inject] private StationManager _stationManager;
        [Inject] private HudControlsManager _hudControlsManager;
        [Inject] private PutInPlayer _putInPlayer;
        [Inject] private EffectsData _effectData;
        
        [SerializeField] private ItemDescription _itemDescription;
        [SerializeField] private FoodDescription _foodDescription;
        [SerializeField] private ItemFindDescription _itemFindDescription;
        [SerializeField] private ClothDescription _clothDescription;

        private Action _onHide;
        
        /// <summary>
        /// Sub-view filled by the latest Init call and returned from it. It is not cleared between
        /// calls, so a description type with no matching case returns whatever was shown before.
        /// </summary>
        private BaseDescription _currentActive;

        public override DescriptionType Type => DescriptionType.Item;
        
        protected override void LateStart()
        {
        }
        
        /// <summary>
        /// Only the general item sub-view is refreshed; the food, find and cloth sub-views are left
        /// as they are.
        /// </summary>
        public void Refresh()
        {
            _itemDescription.Refresh();
        }

        /// <summary>
        /// Turns a uid into the action for a use or make button by trying sources in a fixed order.
        /// An item whose Uid matches puts one of that item into the player. Otherwise a station
        /// with that Name is opened, a recipe with that UId opens its station and queues a make, or
        /// the first ingredient with that ItemUid across all recipes puts its recipe count into the
        /// player. Returns null when nothing matches.
        /// </summary>
        private Action Make(string uid)
        {
            var item = _items.AllItems.FirstOrDefault(i => i.Uid.Equals(uid) == true);

            if (item == null)
            {
                var station = _stations.Models.FirstOrDefault(s => s.Name == uid);
                
                if (station != null)
                    return () => _stationManager.OnClick(station);

                var recipe = _stations.Recipes.FirstOrDefault(r => r.Recipe.UId == uid);

                if (recipe != null)
                    return () =>
                    {
                        // The recipe's station is opened first, then the make entry is queued on
                        // the HUD with no extra data.
                        _stationManager.OnOne(recipe.StationName);
                        _hudControlsManager.AddMake(recipe.UId, recipe.StationName, null, null, null, false);
                    };

                // Ingredients are searched last and the first match wins, so an ingredient used by
                // several recipes takes its count from the earliest recipe in the list.
                var ingredient = _stations.Recipes
                    .SelectMany(r => r.Recipe.Ingredients)
                    .FirstOrDefault(i => i.ItemUid == uid);

                if (ingredient != null)
                    return () => _putInPlayer.Dispatch(ingredient.ItemUid, ingredient.Count);

                return null;
            }
            // The item was matched by Uid, but the dispatch uses its ItemUid with a count of one.
            return () => _putInPlayer.Dispatch(item.ItemUid, 1);
        }

        /// <summary>
        /// Returns the filled sub-view. It returns null when a non-Wear item fails the name check
        /// in the default branch, and in that case no animation plays.
        /// </summary>
        public BaseDescription Init(ItemDescriptionType type, string uid, string icon, RectTransform target, bool isForUse = false, Action onHide = null, bool moveable = false)
        {
            // Build placeholders are mapped to a build uid using only the segment after the first
            // underscore: "Set-For-Build_lamp" becomes "build-lamp", and "Set-For-Build_a_b"
            // becomes "build-a".
            if(uid.StartsWith("Set-For-Build_") == true)
                uid = $"build-{uid.Split('_')[1]}";
            
            // The item lookup runs for every type, including the station ones, whose final Init
            // still reads the item's type Uid.
            var item = _items.AllItems.FirstOrDefault(i => i.Uid.Equals(uid) == true);
            switch (type)
            {
                case ItemDescriptionType.Item :
                    switch (item.ItemType)
                    {
                        case ItemType.Food :
                            _foodDescription.Activate();
                            
                            // Each stat line is added only when its stored string is not exactly
                            // "0", so an energy value of "15" shows as "energy +15". Health is not
                            // listed for food.
                            if(item.ItemData.Data["energy"].AsString != "0")
                                _foodDescription.AddEffect($"energy +{item.ItemData.Data["energy"].AsString}", icon);
                            
                            if(item.ItemData.Data["oxygen"].AsString != "0")
                                _foodDescription.AddEffect($"oxygen +{item.ItemData.Data["oxygen"].AsString}", icon);
                            
                            if(item.ItemData.Data["water"].AsString != "0")
                                _foodDescription.AddEffect($"water +{item.ItemData.Data["water"].AsString}", icon);
                            
                            _foodDescription.Init(item.Name.Localization, item.Description.Localization, icon, target, item.ItemType.Uid, onHide);
                            _currentActive = _foodDescription;
                            break;
                        default :
                            // Items whose name comes from the game, or whose name reference is not
                            // valid, get no description, unless the item type is named Wear.
                            if ((item.Name.IsFromGame || item.Name.BaseReference.IsOk == false) && item.ItemType.Name != "Wear")
                                return null;
                            
                            _itemDescription.Activate(20, 7, CommonConfig.SMALL_IMAGE_CONFIG, true);
                            if (isForUse == true)
                            {
                                // The use button appears only when the caller asked for it, and
                                // its action comes from Make, which may be null.
                                _itemDescription.AddButton(_localization.GetString("DESCRIPTION_ITEM_DEFAULT"), _localization.GetString("DESCRIPTION_ITEM_TO_USE"), "to-use", Make(item.ItemUid));
                            }

                            // The recipe button needs a non-empty key that has a localization
                            // entry; the localized value is the URL opened on click.
                            if (_localization.TryGetValue(item.UrlToRecipe.Value, out var url) == true && item.UrlToRecipe.Value != "")
                            {
                                _itemDescription.AddButton(_localization.GetString("DESCRIPTION_ITEM_DEFAULT"), url, "to-recipe", () =>
                                {
                                    Application.OpenURL(url);
                                });
                            }
                            
                            // The same rule applies to the second link, under the to-discord id.
                            if (_localization.TryGetValue(item.UrlToDiscord.Value, out var link) == true && item.UrlToDiscord.Value != "")
                            {
                                _itemDescription.AddButton(_localization.GetString("DESCRIPTION_ITEM_DEFAULT"), link, "to-discord", () =>
                                {
                                    Application.OpenURL(link);
                                });
                            }

                            // A craft button with no id or action is added when the sub-view
                            // reports craft support.
                            if (_itemDescription.HasCraft == true)
                                _itemDescription.AddButton(_localization.GetString("DESCRIPTION_ITEM_CRAFT"), null, null);
                            
                            foreach (var i in item.ItemData.Data)
                            {
                                // Stats handled elsewhere are skipped, and each remaining data
                                // entry is shown as its key followed by its value.
                                if(i.Key != "energy" && i.Key != "health" && i.Key != "oxygen" && i.Key != "water")
                                    _itemDescription.AddEffect($"{i.Key} {i.Value.Value}", icon);
                            }

                            _itemDescription.Init(item.Name.Localization, item.Description.Localization, icon, target, item.ItemType.Uid, onHide);
                            _currentActive = _itemDescription;
                            break;
                    }
                    break;
                
                case ItemDescriptionType.Find :
                    _itemFindDescription.Activate();
                    // When a manufacturer is present, it is added on a new line as an Origin entry
                    // after passing through FirstCharUpperInvariant. When it is absent, the
                    // concatenation adds null, which leaves the text unchanged. The make action
                    // comes from Make on the mapped uid.
                    _itemFindDescription.Init(item.Name.Localization, item.Description.Localization + (item.ItemData.Data.ContainsKey("manufacturer") == true ? $" {SymbolIdentifiers.ENTER}Origin: {FirstCharUpperInvariant(item.ItemData.Data["manufacturer"].AsString)}": null), icon, target, Make(uid), onHide);
                    _currentActive = _itemFindDescription;
                    break;
                
                case ItemDescriptionType.ForCraft :
                    // This is the craft view: the last Activate flag is false, and Init runs
                    // before the optional recipe button, unlike in the default branch.
                    _itemDescription.Activate(20, 7, CommonConfig.SMALL_IMAGE_CONFIG, false);

                    _itemDescription.Init(item.Name.Localization, item.Description.Localization, icon, target, item.ItemType.Uid, onHide);

                    if (_localization.TryGetValue(item.UrlToRecipe.Value, out var url1) == true && item.UrlToRecipe.Value != "")
                    {
                        // The button arguments differ from the default branch: the item name comes
                        // first and the default text second.
                        _itemDescription.AddButton(item.Name.Localization, _localization.GetString("DESCRIPTION_ITEM_DEFAULT"), "to-recipe", () =>
                        {
                            Application.OpenURL(url1);
                        });
                    }
                    
                    _currentActive = _itemDescription;
                    break;
                
                case ItemDescriptionType.StationRecord :
                    // Here the uid is a recipe UId. The first button opens the recipe's station
                    // and queues a make, and one count-link button per ingredient puts that
                    // ingredient's count into the player.
                    var station = _stations.Recipes.FirstOrDefault(r => r.Recipe.UId == uid);
                    _itemDescription.Activate(20, 7, CommonConfig.SMALL_IMAGE_CONFIG, false);
                    _itemDescription.AddButton(station.StationName, _localization.GetString("DESCRIPTION_ITEM_DEFAULT"), "to-use", () =>
                    {
                        _stationManager.OnOne(station.StationName);
                        _hudControlsManager.AddMake(station.Recipe.UId, station.StationName, null, null, null, false);
                    });
                    foreach (var ingredient in station.Recipe.Ingredients)
                    {
                        _itemDescription.AddButton(ingredient.ItemUid, ingredient.Count.ToString(), "count-link", () =>
                        {
                            _putInPlayer.Dispatch(ingredient.ItemUid, ingredient.Count);
                        });
                    }
                    // Recipe name and description are used as they are, and no icon is shown.
                    _itemDescription.Init(station.Recipe.Name, station.Recipe.Description, null, target, item.ItemType.Uid, onHide);
                    _currentActive = _itemDescription;
                    break;
                
                case ItemDescriptionType.Station :
                    // Here the uid is a station Name, and the description comes from a
                    // localization key built from it, such as SURVIVAL_STATION_Forge_DESCRIPTION
                    // for a station named Forge.
                    var stationModel = _stations.Models.FirstOrDefault(s => s.Name == uid);
                    _itemDescription.Activate(20, 7, CommonConfig.SMALL_IMAGE_CONFIG,  false);
                    _itemDescription.AddButton(stationModel.Name, _localization.GetString("DESCRIPTION_ITEM_DEFAULT"), "to-use", () =>
                    {
                         _stationManager.OnClick(stationModel);
                    });
                    _itemDescription.Init(stationModel.Name, _localization.GetString($"SURVIVAL_STATION_{stationModel.Name}_DESCRIPTION"), null, target, item.ItemType.Uid, onHide);
                    _currentActive = _itemDescription;
                    break;
                
                case ItemDescriptionType.Cloth :
                    _clothDescription.Activate();
                    // The cloth view gets the type Name instead of the Uid, plus the uid and the
                    // use flag.
                    _clothDescription.Init(item.Name.Localization, item.Description.Localization, icon, target, item.ItemType.Name, onHide, uid, null, isForUse);
                    _currentActive = _clothDescription;
                    break;
            }
            
            // The container animates in for every type that reaches this point, including the
            // station ones.
            Active();

            return _currentActive;
        }

        /// <summary>
        /// Kills tweens on both the rect and the canvas group so a pending Hide fade cannot
        /// deactivate the object in the middle of a show. Scale is then reset to 1, and From tweens
        /// grow X from 3 and Y from 0 back to 1 while alpha goes from 0 to 1, all over 0.3 s.
        /// </summary>
        protected override void Active()
        {
            this.Rect.DOKill();
            this.Cg.DOKill();
            this.Rect.localScale = new Vector3(1f, 1f, 1f);
            
            this.Cg.alpha = 0;
            this.Rect.DOScaleX(3, 0.3f).From();
            this.Rect.DOScaleY(0, 0.3f).From();
            this.Cg.DOFade(1, 0.3f);
        }

        /// <summary>
        /// Only rect tweens are killed here. Over 0.2 s X shrinks to 0, Y stretches to 2.5 and the
        /// fade to 0 deactivates the game object when it completes.
        /// </summary>
        public override void Hide()
        {
            this.Rect.DOKill();
            
            this.Rect.DOScaleX(0, 0.2f);
            this.Rect.DOScaleY(2.5f, 0.2f);
            this.Cg.DOFade(0, 0.2f).OnComplete(() => gameObject.SetActive(false));
        }
    }
}
