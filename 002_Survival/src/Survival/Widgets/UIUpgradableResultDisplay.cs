/*
 * Shows a station recipe: input slots marked by whether a container holds each ingredient, an
 * output slot, effect views, a duration text, and back and cook buttons. Listen wires the slots'
 * begin and stop actions to a hint component, which is looked up once on the output's description
 * service and cached in _outPutDescription. Listen also gives each effect view a
 * DescriptionService from the Zenject container. SetRecipe, or ShowIngredientAll together with
 * ShowResult and ShowHarm, fills the slots. ResetRecipe, ResetItem and the blink methods then
 * clear or re-mark single slots by index.
 */
using System;
using System.Collections.Generic;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Containers.Controllers;
using Survival.Models;
using Survival.Scales.DataBase;
using InteractableDescription.Views.Helpers;
using Things.Models;
using Zenject;

namespace Survival.Widgets
{
    public class UIUpgradableResultDisplay : MonoBehaviour
    {        
        [SerializeField] private UIUpgradableResultSlot[] _input;
        [SerializeField] private UIUpgradableResultSlot _output;
        [SerializeField] private Text _duration;
        [SerializeField] private UISimpleButton _back;
        [SerializeField] private UISelectorButton _cook;
        
        [Header("Effects")]
       
        [SerializeField] private GameObject _effectContent;
        [SerializeField] private EffectInfoView[] _effectViews;
        
        [Inject] private DiContainer _di;       
        
        private Survival.Views.HintStatus.HintStatusComponent _outPutDescription;

        public void Listen(Action onBack, Action onCook)
        {
            // Both input slots point the hint at the output's item rather than their own item, and
            // _input needs at least two entries for these assignments.
            _input[0].OnBeginAction = () =>
            {
                SetDescription(_output.Model);
                
                _output.Description.gameObject.SetActive(false);
            };
            _input[1].OnBeginAction = () =>
            {
                SetDescription(_output.Model);
                
                _output.Description.gameObject.SetActive(false);
            };      
            
            _output.OnBeginAction = () =>
            {
                SetDescription(_output.Model);

                var status = GetOutPutDescription();
                
                // Unity's bool check is false when the component was not found or has been
                // destroyed.
                if(status)
                    status.Model = _output.Model;
                
                _output.Description.gameObject.SetActive(false);
            };
            
            // Ending an action on the output clears the hint's model, undoing what OnBeginAction
            // set.
            _output.OnStopAction = () =>
            {
                var status = GetOutPutDescription();
                
                if(status)
                    status.Model = null;
                
                _output.Description.gameObject.SetActive(false);
            };            
            
            _back.Listen(onBack);
            _cook.Listen(onCook);

            foreach (var effect in _effectViews)
            {
                effect.Description = _di.Resolve<DescriptionService>();
            }
        }

        public void Unlisten()
        {
            _back.Unlisten();
            _cook.Unlisten();
        }
        
        public void SetRecipe(StationRecipe recipe, StackContainer container, List<WindowView> effects)
        {
            // The loop runs over the recipe's consumed items, so _input must have at least that
            // many slots; any slot past that count keeps whatever it showed last.
            for (var i = 0; i < recipe.Consume.Length; i++)
            {
                SetInput(i, recipe, container);
            }
            
            SetEffects(effects);
            
            _duration.text = recipe.Duration.ToString();

            _output.Set(recipe.Item);
        }

        private void SetDescription(Item item)
        {
            var status = GetOutPutDescription();
                
            if(status)
                status.Model = item;
        }

        private Survival.Views.HintStatus.HintStatusComponent GetOutPutDescription()
        {
            // The lookup runs once, and later calls reuse the found component unless Unity reports
            // it destroyed, in which case it compares equal to null and is looked up again.
            if (_outPutDescription != null)
                return _outPutDescription;
            
            return _outPutDescription =
                _output.Description.DescribingService.GetComponent<Survival.Views.HintStatus.HintStatusComponent>();
        }

        private void SetEffects(List<WindowView> effects)
        {
            _effectContent.SetActive(true);
            
            // Each view is given a DescriptionService again here, and views at or past the list's
            // count are hidden. With three views and two effects, view 2 is hidden, and views 1
            // and 0 are set with their indexes.
            for (var i = _effectViews.Length - 1; i >= 0; i--)
            {
                _effectViews[i].Description = _di.Resolve<DescriptionService>();
                
                if (effects.Count <= i)
                {
                    _effectViews[i].gameObject.SetActive(false);
                    continue;
                }
                
                _effectViews[i].gameObject.SetActive(true);
                _effectViews[i].Set(effects[i], i);
            }
        }
        
        private void SetInput(int index, StationRecipe recipe, StackContainer container)
        {
            // An ingredient counts as held when FindCell returns a cell for its uid, and that
            // result is passed to the slot's Require.
            var slot = container.FindCell(default, recipe.Consume[index].Uid);

            _input[index].Set(recipe.Consume[index].Item);
            _input[index].Require(slot != null);
        }
             
        public void FocusButton(bool flashing)
        {
            _cook.Focus(flashing);
        }

        public void SetTimer(string time)
        {
            _cook.Text = time;
        }

        /// <summary>
        /// A sequence station's recipe: every input marked by whether the container holds it, the
        /// result, the effects, and the duration's text (shown or not).
        /// </summary>
        public void ShowIngredientAll(Ingredient[] ingredients, StackContainer container)
        {
            for (var i = 0; i < ingredients.Length; i++)
            {
                _input[i].Set(ingredients[i].Item);
                _input[i].Require(container.FindCell(default, ingredients[i].Uid) != null);
            }
        }

        /// <summary>
        /// Only the first result ingredient is shown, so the array must not be empty.
        /// </summary>
        public void ShowResult(Ingredient[] result, StackContainer container) => _output.Set(result[0].Item);

        public void ShowHarm(List<WindowView> effects) => SetEffects(effects);

        public void ClickFiatDescriptionText(string text, bool show)
        {
            _duration.text = text;
            _duration.gameObject.SetActive(show);
        }

        /// <summary>
        /// The cook button collects the first place.
        /// </summary>
        public void Listen(Action<int> onCollect) => Listen(null, () => onCollect(0));

        private StackContainer _container;

        public void SetContainer(StackContainer container) => _container = container;

        public void SetRecipe(Item output, List<WindowView> effects)
        {
            _output.Set(output);
            SetEffects(effects);
        }

        public void ActivateSlot(bool active) => _output.gameObject.SetActive(active);

        public void ActivateSlot(int index, bool active) => _input[index].gameObject.SetActive(active);

        /// <summary>
        /// Passing true for blink gives false to Require, the same value SetInput gives an
        /// ingredient the container lacks.
        /// </summary>
        public void SetBlink(int index, bool blink) => _input[index].Require(!blink);

        public void UnactivateBlink()
        {
            // Every slot gets Require(true), the value SetInput gives an ingredient the container
            // holds.
            foreach (var slot in _input)
                slot.Require(true);
        }

        public void ResetCondition() => UnactivateBlink();

        public void SetHiFi(bool hiFi) => _cook.Focus(hiFi);

        /// <summary>
        /// The output and all input slots are cleared, while the effect views and the texts stay as
        /// they are.
        /// </summary>
        public void ResetRecipe()
        {
            _output.Clean();
            foreach (var slot in _input)
                slot.Clean();
        }

        public void ResetItem(int index) => _input[index].Clean();

        /// <summary>
        /// A null item passes a null icon along with the count.
        /// </summary>
        public void SetItem(int index, Item item, int count) => _input[index].Set(item?.Icon, count);

        /// <summary>
        /// A condition of 0 passes false to Require, and any other value, negative ones included,
        /// passes true.
        /// </summary>
        public void RefreshSlot(int index, int condition) => _input[index].Require(condition != 0);
    }
}
