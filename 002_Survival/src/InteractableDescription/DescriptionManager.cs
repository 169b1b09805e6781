using System;
using System.Collections.Generic;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using InteractableDescription.Signals;
using InteractableDescription.Test;
using InteractableDescription.Views;
using UnityEngine;
using Zenject;

namespace InteractableDescription {
    public class DescriptionManager : IInitializable {
        private readonly List<BaseDescriptionManager> _managers;
        private readonly DescriptionClick _descriptionClick;
        private readonly DescriptionHide _descriptionHide;

        private readonly Dictionary<DescriptionType, List<BaseDescription>> _descriptions =
            new Dictionary<DescriptionType, List<BaseDescription>>();

        /// <summary>
        /// Does nothing when no manager is active; otherwise every manager is deactivated.
        /// </summary>
        private void OnHide(BaseObjectDescription obj) {
            Debug.Log("Hide description ");
            if (_managers.Find(x => x.IsActive) == null)
                return;

            _managers.ForEach(x => x.IsActive = false);
        }

        /// <summary>
        /// Showing enables every description of the clicked type, disables all others, then calls
        /// Show on the one found by GetDescriptionByType, handing it to the manager of the object's type.
        /// </summary>
        private void OnClick(BaseObjectDescription obj) {
            void ShowObj() {
                obj.IsShow = true;
                var prefab = GetDescriptionByType(obj.Type);
                foreach (var lista in _descriptions) {
                    if(lista.Key == prefab.Type)
                        lista.Value.ForEach(x => x.gameObject.SetActive(true));
                    else
                        lista.Value.ForEach(x => x.gameObject.SetActive(false));
                }
                prefab.Show(obj.Parent());
                _managers.Find(x => x.Type == obj.Type).Show(obj, prefab);
            }
            Debug.Log($"Click description (type: {obj.Type}) ");
            // No active manager opens the description directly.
            BaseDescriptionManager currentManager = _managers.Find(x => x.IsActive);
            if (currentManager == null) {
                ShowObj();
                return;
            }

            // A click on the same type clears the manager first; it is reopened only if the
            // manager still reports itself active, otherwise all managers close.
            if (currentManager.Type == obj.Type) {
                currentManager.SelfClear();
                if(currentManager.SelfIsActive) {
                    ShowObj();
                } else
                    _managers.ForEach(x => x.IsActive = false);
                return;
            }

            // A click on a different type closes all managers before showing the new one.
            _managers.ForEach(x => x.IsActive = false);
            ShowObj();
        }

        /// <summary>
        /// Returns null when the type has no container or no entry matches.
        /// </summary>
        public BaseDescription GetDescriptionByType(DescriptionType type) {
            _descriptions.TryGetValue(type, out var container);
            if (container == null)
                return null;
            //perebor prefabov po infe ot menedjera
            //find pod nazvaniem deskr v dannom cinteynere ili clone
            foreach (var description in container) {
                // Matches an object named exactly as the enum value, or an instantiated copy whose
                // name contains the enum name and "(Clone)".
                if (description.name == type.ToString() ||
                    (description.gameObject.name.Contains(type.ToString()) && description.gameObject.name.Contains("(Clone)") )) {
                    return description;
                }
            }

            return null;
        }

        /// <summary>
        /// Listens to the clicks and hides, and keeps the scene's description views by their type.
        /// </summary>
        public void Initialize() {
            _descriptionClick.Listen(OnClick);
            _descriptionHide.Listen(OnHide);
            foreach (var description in UnityEngine.Object.FindObjectsOfType<BaseDescription>(true)) {
                if (!_descriptions.TryGetValue(description.Type, out var list))
                    _descriptions[description.Type] = list = new List<BaseDescription>();
                list.Add(description);
            }
        }

        /// <summary>
        /// The description view of the type the manager of that object type shows.
        /// </summary>
        public BaseDescription GetDescriptionByType(ObjectDescriptionType type) =>
            GetDescriptionByType(_managers.Find(x => x.Type == type)?.TypeDescription ?? DescriptionType.None);
    }
}
