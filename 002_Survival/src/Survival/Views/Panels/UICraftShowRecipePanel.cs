/*
 * Recipe detail view that switches between mutually exclusive sub-panels: craft, study, study in
 * progress, not enough level, and block text. Set stores the recipe, which SetCraft later passes
 * on, so Set has to come first. Each state method hides the other sub-panels and then activates
 * its own. In most states the craft sub-panel stays active with only its buttons hidden, so its
 * ingredient slots stay visible. Listen hands each callback to its sub-panel, and Unlisten
 * detaches all four listened sub-panels. The block-text panel has no callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Things.Models;
using Containers.Controllers;
using Survival.Scales.UI.InCraft;
using Survival.Widgets.UI.Button;

namespace Survival.Views.Panels
{
    public class UICraftShowRecipePanel : MonoBehaviour
    {
        [SerializeField] private Text _header;
        [SerializeField] private Text _description;
        [SerializeField] private UIUpgradableResultSlot _resultSlot;
        [SerializeField] private CraftStudiedCraftSubPanel _craft;
        [SerializeField] private CraftStudiedStudySubPanel _study;
        [SerializeField] private CraftStudiedStudyInProgressSubPanel _studyInProgress;
        [SerializeField] private CraftStudiedNotEnoughLevelSubPanel _notEnoughLevel;
        [SerializeField] private Animator _inventoryFull;
        [SerializeField] private CraftStudiedNotEnoughLevelSubPanelNew _newNotEnoughLevel;
        [SerializeField] private EffectsInCraftView _effectsInCraft;
        
        /// <summary>
        /// Recipe passed to the craft sub-panel. If it is null, that panel hides its buttons and
        /// note.
        /// </summary>
        private Recipe _recipe;
        
        public void Set(string header, string desc, Recipe recipe)
        {
            _header.text = header;
            _description.text = desc;
            _recipe = recipe;
        }

        /// <summary>
        /// onStudyComplete and timeProvider go only to the in-progress sub-panel. timeProvider must
        /// be set before StartDisableTimer can run.
        /// </summary>
        public void Listen(Action onCraft, Action onNotEnoughLevel, Action onStudy, Action onSpeedUpForGold, Action onSpeedUpForVideo, Action onStudyComplete, Spreadsheets.Time.BaseTimeProvider timeProvider)
        {
            _craft.Listen(onCraft);
            _notEnoughLevel.Listen(onNotEnoughLevel);
            _study.Listen(onStudy);
            _studyInProgress.Listen(onSpeedUpForGold, onSpeedUpForVideo, onStudyComplete, timeProvider);
        }

        public void StartDisableTimer()
        {
            _studyInProgress.StartDisableTimer();
        }

        public void Unlisten()
        {
            _craft.Unlisten();
            _notEnoughLevel.Unlisten();
            _study.Unlisten();
            _studyInProgress.Unlisten();
        }

        /// <summary>
        /// The animator needs a trigger parameter named "Start" for the inventory-full animation to
        /// play.
        /// </summary>
        public void ShowInventoryFull()
        {
            _inventoryFull.SetTrigger("Start");
        }

        public void SetCraft(StackContainer container, bool alreadyHave, bool freeCraft)
        {
            _study.gameObject.SetActive(false);
            _studyInProgress.gameObject.SetActive(false);
            _notEnoughLevel.gameObject.SetActive(false);
            _newNotEnoughLevel.gameObject.SetActive(false);
            _craft.gameObject.SetActive(true);
            
            _craft.SetCraft(_recipe, container, alreadyHave, freeCraft);
        }

        public void ShowHint(int count, string icon, string name)
        {
            _craft.ShowHint(count, icon, name);
        }

        /// <summary>
        /// DeactivateButton keeps the craft sub-panel active and hides only its buttons, so the
        /// ingredient slots stay visible beside the study section.
        /// </summary>
        public void SetRecipeAvailable(int timer)
        {
            _craft.DeactivateButton();
            _studyInProgress.gameObject.SetActive(false);
            _notEnoughLevel.gameObject.SetActive(false);
            _newNotEnoughLevel.gameObject.SetActive(false);
            _study.Set(timer);
            _study.gameObject.SetActive(true);
        }

        public void SetRecipeInProgress(int timer, int cost, string time)
        {
            _craft.DeactivateButton();
            _study.gameObject.SetActive(false);
            _notEnoughLevel.gameObject.SetActive(false);
            _newNotEnoughLevel.gameObject.SetActive(false);
            _studyInProgress.gameObject.SetActive(true);
            
            _studyInProgress.Set(timer, cost, time);
        }

        public void SetNotEnoughLevel(string text, int cost)
        {
            _craft.DeactivateButton();
            _study.gameObject.SetActive(false);
            _studyInProgress.gameObject.SetActive(false);
            _newNotEnoughLevel.gameObject.SetActive(false);
            _notEnoughLevel.gameObject.SetActive(true);
            _notEnoughLevel.SetConstructionRequired(text);
            // The message goes into the description and the header is cleared.
            _notEnoughLevel.Set("", cost);

            NotEnoughLevelActivate();
        }

        /// <summary>
        /// Turning the object off and on again makes Unity run its disable and enable handling
        /// again, so components that react to being enabled start over.
        /// </summary>
        private void NotEnoughLevelActivate()
        {
            _notEnoughLevel.gameObject.SetActive(false);
            _notEnoughLevel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Unlike the other states, this one deactivates the whole craft sub-panel, which also
        /// closes its result hint through OnDisable.
        /// </summary>
        public void SetBlockText(string text)
        {
            _craft.gameObject.SetActive(false);
            _study.gameObject.SetActive(false);
            _studyInProgress.gameObject.SetActive(false);
            _notEnoughLevel.gameObject.SetActive(false);
            _newNotEnoughLevel.SetText(text);
            _newNotEnoughLevel.gameObject.SetActive(true);
            // The rebuild runs after activation so the layout is measured while the object is
            // active and has its new text.
            _newNotEnoughLevel.SetEnableHorizontalLayout();
        }

        /// <summary>
        /// Only the craft buttons take focus; the study and unlock buttons are not affected.
        /// </summary>
        public void FocusOnButton(bool focus)
        {
            _craft.FocusOnButton(focus);
        }
    }
}
