/*
 * Tracks one window of interactable UI: the IInteractableComponent objects found under its
 * transform and a dictionary of nested WindowData keyed by uid. Refresh clears the component list,
 * refreshes every nested window first, then rescans this transform, handing each newly found
 * component the stored press callback. Selection is read from each component's IsSelected flag,
 * searched here before nested windows, and GetAllNeedSelect flattens it into a list of Path
 * entries.
 */
using System.Collections.Generic;
using System.Linq;
using InteractableInterface.Interfaces;
using UnityEngine;

namespace InteractableInterface.Models
{
    public class WindowData
    {
        public IInteractableWindow Window;
        public string WindowPath;
        private Dictionary<string, WindowData> _windows;
        private List<ComponentData> _components;
        private List<string> _componentsSelectedUid;
        private Transform _transform;
        private System.Action<string, string> _onPress;

        /// <summary>
        /// Rescans with the transform and callback already held in the fields.
        /// </summary>
        internal void Refresh()
        {
            Clear();
            Refresh(_transform, "", _onPress);
        }

        private void Refresh(Transform thisTransform, string parentPath, System.Action<string, string> onPress)
        {
            _onPress = onPress;
            _transform = thisTransform;
            foreach (var window in _windows)
            {
                window.Value.Refresh();
            }

            FindAllChild(thisTransform, onPress);
        }

        /// <summary>
        /// Walks the hierarchy depth-first and descends only into children without an
        /// IInteractableComponent, so an interactable nested inside another one is not registered.
        /// A child whose uid is already listed is skipped, so of two components sharing a uid only
        /// the first one found is kept and listened to.
        /// </summary>
        private void FindAllChild(Transform transform, System.Action<string, string> onPress)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                if (child.TryGetComponent(out IInteractableComponent component))
                {
                    if (_components.Find(x => x.ComponentUid == component.ComponentUid) != null)
                    {
                        continue;
                    }
                    _components.Add(new ComponentData(component));
                    // The component reports each tap to onPress with its uid and path.
                    component.Listen(onPress);
                    
                }
                else
                {
                    FindAllChild(child, onPress); 
                }
            }
        }

        public void Listen(System.Action onUpdate)
        {
            Window.Listen(onUpdate);
        }

        public void Unlisten()
        {
            Window.Unlisten();
        }

        /// <summary>
        /// Returns null for an unknown uid.
        /// </summary>
        public WindowData GetWindow(string uid)
        {
            if (_windows.ContainsKey(uid))
            {
                return _windows[uid];
            }

            return null;
        }

        /// <summary>
        /// Adding a uid that is already recorded does nothing. Otherwise the uid is recorded,
        /// GetComponent finds the component by that uid, and the component is told to Select.
        /// </summary>
        public void AddSelectedComponent(string componentUid)
        {
            if (_componentsSelectedUid.Contains(componentUid))
            {
                return;
            }

            _componentsSelectedUid.Add(componentUid);

            GetComponent(componentUid).GetComponent<IInteractableComponent>().Select();
        }

        public void RemoveSelectedComponent(string componentUid)
        {
            if (!_componentsSelectedUid.Contains(componentUid))
            {
                return;
            }

            _componentsSelectedUid.Remove(componentUid);

            GetComponent(componentUid).GetComponent<IInteractableComponent>().Deselect();
        }

        /// <summary>
        /// Changes no state. It returns the first component here whose IsSelected is set, and
        /// otherwise searches the nested windows in dictionary order. It returns null if no
        /// component is selected.
        /// </summary>
        public ComponentData SelectComponent()
        {
            var component = _components.Find(x => x.Transform.GetComponent<IInteractableComponent>().IsSelected);

            if (component != null)
            {
                return component;
            }

            foreach (var window in _windows)
            {
                ComponentData componentInWindow = window.Value.SelectComponent();

                if (componentInWindow != null)
                {
                    return componentInWindow;
                }
            }

            return null;
        }

        /// <summary>
        /// This window's selected components come first. Then, for each selected nested window, a
        /// Window entry with its WindowPath is added, followed by that window's own list,
        /// recursively. For example, one selected button here plus a selected child window holding
        /// one selected toggle gives [button, Window, toggle].
        /// </summary>
        internal List<Path> GetAllNeedSelect()
        {
            List<Path> selectedStartKeys = new List<Path>();

            var components = _components.FindAll(x => x.Transform.GetComponent<IInteractableComponent>().IsSelected);
            
            for (int impactIndex = 0; impactIndex < components.Count; impactIndex++)
            {
                selectedStartKeys.Add(components[impactIndex].ToPath());
            }
            
            var windows = _windows.Values.Where(x => x.Window.IsSelected);

            foreach (var window in windows)
            {
                selectedStartKeys.Add(new Path { Type = ImpactType.Window, Parameter = window.WindowPath});
                selectedStartKeys.AddRange(window.GetAllNeedSelect());
            }

            return selectedStartKeys;
        }

        public ComponentData GetSelectedComponent()
        {
            return _components.Find(x => x.Transform.GetComponent<IInteractableComponent>().IsSelected);
        }

        public WindowData GetSelectedWindow()
        {
            // SingleOrDefault throws if more than one nested window is selected at once, and
            // returns null if none is.
            return _windows.Values.SingleOrDefault(x => x.Window.IsSelected);
        }

        /// <summary>
        /// Empties only this window's lists; nested windows clear theirs in their own Refresh.
        /// </summary>
        private void Clear()
        {
            _components.Clear();
            _componentsSelectedUid.Clear();
        }

        /// <summary>
        /// Finds the component by uid and returns its Transform; the uid must be present in the
        /// list.
        /// </summary>
        public Transform GetComponent(string componentUid)
        {
            return _components.Find(x => x.Transform.GetComponent<IInteractableComponent>().ComponentUid.Equals(componentUid)).Transform;
        }
    }
}
