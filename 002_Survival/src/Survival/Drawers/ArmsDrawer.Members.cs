using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;

namespace Survival.Drawers
{
    /// <summary>
    /// What the arms read of the world around them: the tools' uids, the options, the panel in
    /// front and the variables the arms' state machine shares.
    /// </summary>
    public partial class ArmsDrawer
    {
        private void OnBecamePro(bool isPro) => _isCanSwitch = true;

        private static class Hand { public const string Name = "Hand"; }
        private static class Core { public const string Name = "Core"; }
        private static class Pickaxe { public const string Name = "Pickaxe"; }
        private static class Alchemist { public const string UID = "Alchemist"; }

        /// <summary>The player's options: gloves shown, use by tapping the world (always on a phone).</summary>
        private static class OptionsData
        {
            public static bool ShowGloves() => PlayerPrefs.GetInt("ShowGloves", 1) == 1;
            public static bool GetUseToMouse(bool isMobile) => isMobile || PlayerPrefs.GetInt("UseToMouse", 1) == 1;
        }

        /// <summary>The status panels open over the game; the arms don't act while the input field is.</summary>
        public static class StatusGreenPanel
        {
            public const string InputField = "InputField";
            public static readonly HashSet<string> Opened = new HashSet<string>();
            public static bool Active(string panel) => Opened.Contains(panel);
        }

        /// <summary>The panel the player is on (the game's HUD unless another takes it) and where actions may run.</summary>
        public class MapManager
        {
            public static string CurPanel = "Hud";
            public static MapManager Current { get; } = new MapManager();
            public readonly List<Bounds> Forbidden = new List<Bounds>();
            public bool CouldActionCall(Vector3 position) => !Forbidden.Exists(b => b.Contains(position));
        }

        /// <summary>Tools locked to the core, and the spray's action.</summary>
        public static class DrawersHub
        {
            public static readonly HashSet<string> Locked = new HashSet<string>();
            public static Action Action = () => { };
            public static bool IsLockToCore(string uid) => Locked.Contains(uid);
        }

        /// <summary>The global variables the arms' state machine shares.</summary>
        private static class RemoteMono
        {
            public static class Fsm
            {
                public static class FsmVariables
                {
                    public static class GlobalVariables
                    {
                        public class FsmBool { public bool Value; }
                        private static readonly Dictionary<string, FsmBool> _bools = new Dictionary<string, FsmBool>();
                        public static FsmBool FindFsmBool(string name) =>
                            _bools.TryGetValue(name, out var b) ? b : _bools[name] = new FsmBool();
                    }
                }
            }
        }

        private object _activator;

        /// <summary>
        /// A tool's panel (the fishing bobber) takes the arms: they reel in until it lets go.
        /// </summary>
        public void Activate(object by)
        {
            if (_activator == by) return;
            _activator = by;
            IsAnimate = true;
            _animator.PlayUse(Models.TypeArmsAnimation.Fishing);
        }

        public void Deactivate()
        {
            _activator = null;
            IsAnimate = false;
        }

        /// <summary>
        /// A HUD control was pressed; the arms show the bare hand when no activity holds them.
        /// </summary>
        public event Action OnClick = () => { };

        public void DispatchClickSignal() => OnClick();

        public void OnNotNonThing() => IsPickUpAction = false;

        public void DrawDefaultArms() => Draw(Hand.Name);

        /// <summary>
        /// Shows the item's tool in the hands, when there is an item.
        /// </summary>
        public void ShowOnlyTool(Things.Models.Item item)
        {
            if (item != null)
                ShowItem(item.Uid);
        }

        public readonly List<string> SpecialItems = new List<string>();
        public float Speed = 1f;
        public ArmsDrawer Mesh => this;
        public Transform ItemPoint => _handRight;
        public ToolsSettings CurrentObjectSelected => _current;
        public ToolsSettings GetView(string uid) => _tools.FirstOrDefault(t => t.name == uid || t.Uid() == uid);
        public void SetNoTransparent(string uid) => GetView(uid)?.gameObject.SetActive(true);
        public void DropSpecialItemHook() => SpecialItems.Clear();
        public bool IsTime(Column column) => _isCanSwitch;

        public bool TryGetSelectedType(out TypeTools type)
        {
            type = _current != null ? _current.Type() : default;
            return _current != null;
        }
    }
}
