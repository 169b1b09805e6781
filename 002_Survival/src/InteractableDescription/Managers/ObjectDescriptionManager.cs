/*
 * Describes interactable objects: it reports the InteractableObject type and the DescriptionWindow
 * style and keeps the description base and localization manager it is constructed with. Its Show
 * does nothing with the object or view it receives.
 */
using System;
using Acme.Localization;
using Acme.Localization.Controllers;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using InteractableDescription.Test;
using InteractableDescription.Views;
using UnityEngine;

namespace InteractableDescription.Managers
{
    public class ObjectDescriptionManager : BaseDescriptionManager
    {
        private readonly DescriptionBase _db;
        private readonly LocalizationManager _localization;

        /// <summary>
        /// Both dependencies come from the container, whether through the singleton binding or
        /// through Instantiate in GetBase.
        /// </summary>
        public ObjectDescriptionManager(DescriptionBase db, LocalizationManager localization)
        {
            _db = db;
            _localization = localization;
        }

        public override ObjectDescriptionType Type
        {
            get => ObjectDescriptionType.InteractableObject;
        }

        public override DescriptionType TypeDescription
        {
            get => DescriptionType.DescriptionWindow;
        }

        public override void Show(BaseObjectDescription obj, BaseDescription description)
        {
        }
    }
}
