/*
 * Drives the first-person hands and the held tool: at start it creates one hidden copy of each
 * tool prefab from the injected arms data under this object, and it later makes one of them
 * current. ShowItem hides the previous tool and hands the switch to HandsAnimator. The new tool
 * appears only when HandsAnimator.Switch runs the stored ActivateObject callback. The Use and
 * UseWeapon overloads check the input option, the open map panel and text input. They then run the
 * caller's callbacks at once or through the CompleteAction coroutine, which afterwards plays the
 * tool's and the hands' use animations. ShowItem and the attack path clear _isCanSwitch, and
 * Disable, DisableHook, MissHook, CanSwitch and the pick-up path set it again; IsAnimate,
 * IsPickUpAction and Delay are static, so all instances share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Installers;
using Other;
using Survival.Models;
using UnityEngine;
using Zenject;

namespace Survival.Drawers
{
    [RequireComponent(typeof(Animator))]
    public partial class ArmsDrawer : MonoBehaviour
    {
       
        [SerializeField] private float _coordXFor4x3;
        [SerializeField] private Transform _handRight;
        [SerializeField] private Transform _handLeft;
        [SerializeField] private HandsAnimator _animator;
        [SerializeField] private GameObject _gloves;
        [Inject] private ArmsData _db;
        [Inject] private UnityHelper _unityHelper;
        [Inject] private OnGetProVersion _onGetProVersion;

        private bool IsDrawing { get; set; }
        
        public Transform HandRight => _handRight;

        public bool IsCanSwitch => _isCanSwitch;

        public GameObject Current => _current != null ? _current.gameObject : null;

        /// <summary>
        /// Attack coroutine started by the private UseWeapon, kept so that a new attack or MissHook
        /// can stop the pending one.
        /// </summary>
        private Coroutine _routine;

        /// <summary>
        /// Holds one hidden instance per prefab in _db.Tools, in that order; each value _current
        /// takes in this class comes from this list, which DisableCurrentObject relies on.
        /// </summary>
        private readonly List<ToolsSettings> _tools = new List<ToolsSettings>();

        private bool _isCanSwitch;
        
        /// <summary>
        /// Null means bare hands, and CurrentUse then reports Hand.Name.
        /// </summary>
        private ToolsSettings _current;
        
        private string _last;
        
        /// <summary>
        /// Uid of the tool that Disable last hid without a full reset; while it matches the held
        /// tool, the next Disable resets fully and UseWeapon takes its blocked path.
        /// </summary>
        private string _lastCurrentBeforeTempDisable;
        
        /// <summary>
        /// Static, so all ArmsDrawer instances share it; DisableHook sets it back to zero.
        /// </summary>
        private static float Delay { get; set; }

        public static Action<float> Reload;
        
        public static bool IsAnimate { get; private set; }
        
        public static bool IsPickUpAction;

        /// <summary>
        /// Uid of the tool whose pick-up was last shown; while it equals the held uid,
        /// ShowPickUpAction returns false without animating.
        /// </summary>
        private string _currentObj;
        
        /// <summary>
        /// True only while UseWithAlwaysAction(Action, ...) runs its UseWeapon call.
        /// </summary>
        private bool _alwaysAction;

        [Inject] private DiContainer _di;

        private void Start()
        {
            InstantiateTools();
        }

        private void ShowGloves(bool isShow)
        {
            if (_gloves != null)
                _gloves.SetActive(isShow);
        }

        private void InstantiateTools()
        {
            foreach (var i in _db.Tools)
            {
                // With worldPositionStays true the copy is parented here, and the next line then
                // moves it onto this object's position.
                var tools = Instantiate(i, transform, true);
                tools.transform.position = transform.position;

                tools.gameObject.SetActive(false);
                _tools.Add(tools);
            }
        }

        public void Disable(string from = "")
        {
            // For a given held tool, the first call only hides it and records its uid; a second
            // call while that tool is still current does the full reset. Holding an axe, one
            // Disable hides it, and the next clears _current, stops coroutines and unlocks
            // switching.
            if (TemporarilyDisable()) return;
            
            _current = null;
            // Cancels any pending attack, pick-up or DisableObject coroutine, so their callbacks
            // never run.
            StopAllCoroutines();
            _routine = null;
            
            IsDrawing = false;
            _isCanSwitch = true;

            ShowGloves(true);
            
            IsAnimate = false;

            // Clearing this lets the next ShowPickUpAction animate again.
            _currentObj = null;
        }

        /// <summary>
        /// Requires a held item: DisableCurrentObject hides it, and it is then restored as current
        /// and shown again.
        /// </summary>
        public void MissHook()
        {
            // Kept aside and restored, because DisableCurrentObject nulls _current while hiding
            // the tool.
            var current = _current;
            DisableCurrentObject();
            _current = current;
            _current.gameObject.SetActive(true);
            
            ShowGloves(true);
            
            IsAnimate = false;
            // Stops a pending attack so that its CompleteAction cannot later replace the cast
            // animation.
            if (_routine != null) StopCoroutine(_routine);
            _current.Animator().Play(CurrentUse());
            _animator.PlayUse(TypeArmsAnimation.Cast);
            _isCanSwitch = true;
        }
        
        public void DisableCurrentObject()
        {
            if (Current == null) return;
            
            // Current is _current's GameObject, so this finds the same tool in _tools; First would
            // throw if it were not in the list.
            _tools.First(x => x.gameObject == Current).gameObject.SetActive(false);
            _current = null;
        }
        
        /// <summary>
        /// A lighter reset than Disable: it keeps _current and running coroutines, and it shows the
        /// gloves only if the options allow.
        /// </summary>
        public void DisableHook()
        {
            Delay = 0f;
            IsDrawing = false;
            _isCanSwitch = true;
            
            ShowGloves(OptionsData.ShowGloves());

            IsAnimate = false;

            _currentObj = null;
        }
        
        private IEnumerator ShowHook()
        {
            _animator.gameObject.SetActive(false);
            _current.gameObject.SetActive(true);
            _current.Animator().Play(CurrentUse());
            yield return new WaitForSeconds(0.0f);
            _animator.gameObject.SetActive(true);
            _isCanSwitch = true;
        }

        private void ActivateObject(string uid)
        {
            _current.gameObject.SetActive(true);
            
            // The alchemist tool is sent to its Item3 state before the use state named by its uid.
            if (_current.Uid() == Alchemist.UID)
                _current.Animator().Play("Item3");
            
            _current.Animator().Play(CurrentUse());
        }

        public ToolsSettings ShowItem(string uid)
        {
            // Switching is locked before the lookup, so it stays locked when no tool matches and
            // null is returned.
            _isCanSwitch = false;
            var item = _db[uid];

            var drawer = _tools.FirstOrDefault(t => t.ItemUid() == item.Uid);
            if (drawer == null)
            {
                return null;
            }

            // The previous tool is hidden at once, but the new one stays hidden until
            // HandsAnimator.Switch runs ActivateObject.
            DisableCurrentObject();
            _current = drawer;

            var time = _animator.PlayIdle(item.Type, () => ActivateObject(uid), uid);

            var s = drawer.Type() switch
            {
                TypeTools.Punching => TypeArmsAnimation.ItemPunching,
                TypeTools.Melee => TypeArmsAnimation.ItemMelee,
                _ => TypeArmsAnimation.Item
            };

            _animator.PlayUse(s);

            return drawer;
        }

        private bool TemporarilyDisable()
        {
            // Returns false, so Disable resets fully, when nothing is held or this path has
            // already hidden the tool.
            if (_current == null || _lastCurrentBeforeTempDisable == _current.Uid()) return false;
            
            _lastCurrentBeforeTempDisable = _current.Uid();
            _current.gameObject.SetActive(false);
            return true;
        }

        public bool ShowPickUpAction(Action actionEnd)
        {
            // Needs a held tool. A repeat for the same uid only unlocks switching and clears
            // IsAnimate.
            if (_currentObj == _current.Uid())
            {
                _isCanSwitch = true;
                IsAnimate = false;
                return false;
            } 

            IsPickUpAction = true;
            _currentObj = _current.Uid();

            StopAllCoroutines();
            // The hands coroutine runs on this component, so StopAllCoroutines in Disable or here
            // also cancels it.
            StartCoroutine(_animator.ShowPickUpAction(() => OnEndPickup(actionEnd), 0f));

            return true;
        }

        private void OnEndPickup(Action action)
        {
            action?.Invoke();
            _currentObj = CurrentUse();

            // Only the pickaxe plays the slag animation. DisableObject then calls DisableHook,
            // which clears _currentObj so that its next pick-up plays again.
            if (CurrentUse() == Pickaxe.Name)
            {
                _current.Animator().Play("Pickaxe_slag");
                _animator.PlayUse(TypeArmsAnimation.PickUp);
                StartCoroutine(DisableObject(0.0f));
            }
        }

        public void Draw(string uid)
        {
            for (var i = 0; i < _tools.Count; i++)
            {
                var tools = _tools[i];
                if (tools.ItemUid() == uid)
                {
                    IsDrawing = true;
                    return;
                }
            }
        }

        /// <summary>
        /// UseWithAlwaysAction(string, ...) returns UseWeapon's result, which is false on every
        /// path, so the inner check decides. The result is false when uid is the held tool's uid
        /// and true otherwise, including with nothing held: holding an axe, Use with the axe's uid
        /// returns false and Use with a rope's uid returns true.
        /// </summary>
        public bool Use(string uid, Action actionEnd, Action actionStart = null)
        {
            if (actionStart == null)
            {
                if (!UseWithAlwaysAction(uid, actionEnd))
                {
                    if (_current != null && uid == _current.Uid())
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!UseWithAlwaysAction(uid, actionEnd, actionStart))
                {
                    if (_current != null && uid == _current.Uid())
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }
        
        /// <summary>
        /// Returns false only when UseWithAlwaysAction refuses (nothing held, no map panel, or text
        /// input active); otherwise the attack coroutine has started and the result is true.
        /// </summary>
        public bool Use(Action actionEnd, Action actionStart = null, float time = 0f, bool ignorePause = false, TypeArmsAnimation defineUse = TypeArmsAnimation.None)
        {
            if (actionStart == null)
            {
                if (!UseWithAlwaysAction(actionEnd, null, time, ignorePause, defineUse)) return false;
            }
            else
            {
                if (!UseWithAlwaysAction(actionEnd, actionStart, time, ignorePause, defineUse)) return false;
            }
            
            return true;
        }

        public bool UseWithAlwaysAction(Action actionEnd, Action actionStart = null, float time = 0f, bool ignorePause = false, TypeArmsAnimation defineUse = TypeArmsAnimation.None)
        {
            if (_current == null || MapManager.CurPanel == null || StatusGreenPanel.Active(StatusGreenPanel.InputField))
                return false;
            
            _alwaysAction = true;
            var tmp = !UseWeapon(actionEnd, actionStart, time);
            _alwaysAction = false;

            return tmp;
        }

        public bool UseWithAlwaysAction(string uid, Action actionEnd, Action actionStart = null)
        {
            // withAlwaysAction true skips the check that uid is the held tool, as well as the
            // always-action and Core conditions of the blocked branch.
            return UseWeapon(uid, actionEnd, 0f, actionStart, true);
        }
        
        public bool UseWeapon(string uid, Action action, float timeAttack = 0.0f, Action actionStart = null, bool withAlwaysAction = false)
        {
            // Refuses when use-to-mouse is off for this platform, no map panel is open, a text
            // field is active, nothing is held, or, without withAlwaysAction, uid is not the held
            // tool.
            if (!OptionsData.GetUseToMouse(Other.Utils.IsMobilePlatform()) || MapManager.CurPanel == null ||
                StatusGreenPanel.Active(StatusGreenPanel.InputField) || (!withAlwaysAction && uid != CurrentUse()) || _current == null)
            {
                return false;
            }
            
            Debug.Log("Use");
            
            var couldActionCall = MapManager.Current.CouldActionCall(transform.position);
            bool isCanSwitch;

            // Melee and punching tools go through the tracked attack coroutine, with timeAttack as
            // its delay.
            if (_current.Type() == TypeTools.Melee || _current.Type() == TypeTools.Punching)
            {
                _ = UseWeapon(action, actionStart, timeAttack);
                
                return false;
            }
            
            // Blocked path: Disable has hidden the tool, the uid is locked to the core, or
            // (without withAlwaysAction) an always-action is running or a pro user holds Core
            // while the FSM flag is false. Only actionStart runs here, plus the hub action for a
            // spray when the map allows it.
            if (_lastCurrentBeforeTempDisable == _current.Uid()
                || DrawersHub.IsLockToCore(uid)
                || !withAlwaysAction && (_alwaysAction || CurrentUse() == Core.Name && (isCanSwitch = _onGetProVersion.IsPro()) && isCanSwitch &&
                    !RemoteMono.Fsm.FsmVariables.GlobalVariables.FindFsmBool(OnGetProVersion.IsCoreProVersionAndIgnory).Value))
            {
                Debug.Log("Use1");
                actionStart?.Invoke();
                
                if (_current.Type() == TypeTools.Spray)
                {
                    if (couldActionCall)
                        DrawersHub.Action.Invoke();

                    return false;
                }
                
                return false;
            }

            ShowGloves(false);

            Debug.Log("Use2");
            
            // When CouldActionCall is false the end callback runs now with no animation; otherwise
            // CompleteAction runs it after timeAttack. That coroutine is not stored in _routine,
            // so only StopAllCoroutines cancels it.
            if (!couldActionCall)
                action.Invoke();
            else
                StartCoroutine(CompleteAction(action, timeAttack, actionStart));

            // Every path of this method returns false.
            return false;
        }

        private bool UseWeapon(Action action, Action actionStart, float timeAttack = 0f)
        {
            _isCanSwitch = false;

            if (_routine != null) StopCoroutine(_routine);
            // Replaces any pending attack; switching stays locked until CanSwitch or a reset
            // unlocks it.
            _routine = StartCoroutine(CompleteAction(action, timeAttack, actionStart));

            return false;
        }
        
        private float GetWeaponSpeed(float time)
        {
            // A time of zero gives speed 1; otherwise the value the tool animator reports for its
            // use animation is divided by the wait, so 0.6 over 0.3 gives 2.
            return time == 0f ? 1f : _current.Animator().Animation(_current.Animator().AnimationUse()) * 1f / time;
        }

        private IEnumerator CompleteAction(Action action, float timeBefore, Action actionStart)
        {
            var time = timeBefore;
            yield return new WaitForSeconds(time);
            
            actionStart?.Invoke();
            
            // Both callbacks run before _current is read again, so a callback that clears it leads
            // to the hand tool below.
            action?.Invoke();

            if (_current != null)
                _current.Animator().Play(_current != null ? CurrentUse() : Hand.Name);
            if (_current == null)
                _current = _tools.FirstOrDefault(x => x.Uid() == Hand.Name);
            _animator.PlayUse(_current != null ? _current.AnimationUse() : TypeArmsAnimation.Hand, GetWeaponSpeed(timeBefore));
        }

        private IEnumerator DisableObject(float time)
        {
            yield return new WaitForSeconds(time);
            DisableHook();
        }

        public Activities.IShooter GetShooter()
        {
            // Needs a held tool; returns null if that tool has no IShooter component.
            var shooter = _current.GetComponent<Activities.IShooter>();
            return shooter;
        }

        public string CurrentUse()
        {
            // The same uid serves as the animator state name that the tool's Animator plays.
            return _current != null ? _current.Uid() : Hand.Name;
        }

        public void CanSwitch(int value)
        {
            _isCanSwitch = value == 1;
        }

        public void UseOneHand(int value)
        {
            if (_current != null && _current.IsTwoArm)
                _current.Animator().UseOneHand(value);
        }

        private void OnDisable()
        {
        }

        public void ShowEmptyHandAttack()
        {
            _animator.ShowEmptyHandAttack();
        }

        private void OnDestroy()
        {
            // Removes the OnBecamePro handler from the injected notifier so that it is no longer
            // called after this object is destroyed.
            _onGetProVersion.OnBecamePro -= OnBecamePro;
        }
    }
}
