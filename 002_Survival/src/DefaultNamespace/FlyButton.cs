/*
 * Runs the fly button, which starts a flight and then locks itself for a random cooldown. A click
 * from a non-admin must first pass the burner fuel check and is then logged to analytics and
 * statistics. Every click then turns on the burner, clones the raft model found in the Historical
 * scene under the level parent, and disables the button. Update counts the cooldown down and
 * re-enables the button at zero. Set runs on both edges: it swaps the visuals, decides on the
 * hint, and then calls FlyButtonHint.Dispose. FlyButtonHint keeps a counter that decides when the
 * "hint now" image shows.
 */
using Acme.Gui.Signals;
using DefaultNamespace;
using DefaultNamespace.Data;
using Statistics.Signals;
using Survival.Components;
using Survival.Controllers;
using Survival.Views;
using HintStatus = Survival.Views.HintStatus;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Button;
using Survival.Windows.Panels.NewStations.Burner;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace
{
    public class FlyButton : UISimpleButton
    {
        [SerializeField] private GameObject _enabled;
        [SerializeField] private GameObject _disabled;
        [SerializeField] private GameObject _timeBlock;
        [SerializeField] private Text _time;

        [SerializeField] private HintStatus.HintStatusComponent _hint;
        [SerializeField] private UISimpleButton _hintButton;

        [Inject] private StatisticsAdd _statisticsAdd;
        [Inject] private BurnerManager _burnerManager;
        [Inject] private FlyButtonHint _flyButtonHint;
        
        private float _timer;
        private Movement _movement;

        /// <summary>
        /// Both the enabled and the disabled state pass through here. Disabling draws a new
        /// cooldown; the int overload of Random.Range excludes the maximum, so it gives 60 to 119
        /// seconds. SetHint runs before Dispose, so its IsNeedHintNow check still sees the flag
        /// that Load set.
        /// </summary>
        private void Set(bool enable)
        {
            _enabled.SetActive(enable);
            _disabled.SetActive(!enable);
            interactable = enable;
            if(enable == false)
                _timer = Random.Range(60, 120);
            SetHint(!enable);
            _flyButtonHint.Dispose();
        }

        /// <summary>
        /// Admins skip the fuel check, the analytics and the statistics, but CheckFuelLevels and
        /// the launch still run for them.
        /// </summary>
        protected override void Click()
        {
            if (interactable == false)
            {
                return;
            }

            if (NetGame.Instance.playerController.isAdmin == false)
            {
                if (_burnerManager.CanBurn() == false)
                {
                    return;
                }

                NetGame.Instance.AddAnal("FLY");
                NetGame.Instance.analyticService.AddLogEvent(new FromPositionsToString(PlatformController.Platform, PlatformController.Size, PlatformController.CoordinateSystem));
                _statisticsAdd.Add("Fly", 1);
            }
            _burnerManager.CheckFuelLevels();

            {
                GameObject.FindObjectOfType<Burner>().TurnOn();
                var h = SceneManager.GetSceneByName(Historical.Name).GetRootGameObjects();
                foreach (var o in h)
                {
                    // Only the first root object whose name contains this text is cloned. If no
                    // such object exists, the burner is still on but the button stays enabled.
                    if (o.name.Contains("RaftModel_v6 1"))
                    {
                        Instantiate(o, new Vector3(776.4285f, -59.345f, -24.81711f), new Quaternion(), LocationInstaller.LevelParent);
                        Set(false);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The hint timer only grows while the hint is visible. The countdown only runs while the
        /// disabled visual is active.
        /// </summary>
        private void Update()
        {
            if (_hint.gameObject.activeSelf)
            {
                _hint.Timer += Time.deltaTime;
            }
            if (_disabled.activeSelf)
            {
                _timer -= Time.deltaTime;
                // The display rounds up, so a remaining 61.3 s shows "62". The label reads "1"
                // until the timer reaches 0 or less.
                _time.text = Mathf.CeilToInt(_timer).ToString();
                if (_timer <= 0)
                    Set(true);
            }
        }

        /// <summary>
        /// The player counts as off the raft when Movement is disabled, when the player is an
        /// admin, or when no collider on buildBoatLayerMask lies within 0.5 units and the burner
        /// can't burn. Movement is fetched once and then cached.
        /// </summary>
        private bool IsPlayerOutRaft()
        {
            var playerController = NetGame.Instance.playerController;

            if (_movement == null)
                _movement = playerController.gameObject.GetComponent<Movement>();

            return _movement.enabled == false || playerController.isAdmin || (Physics.OverlapSphere(playerController.transform.position, 0.5f, playerController.buildBoatLayerMask).Length == 0 && _burnerManager.CanBurn() == false);
        }

        /// <summary>
        /// A block request is only honoured when the player is off the raft; on the raft the button
        /// always stays unblocked.
        /// </summary>
        public override void SetBlocked(bool state)
        {
            var playerOutRaft = IsPlayerOutRaft();
            if (playerOutRaft == false)
            {
                state = false;
            }
            base.SetBlocked(state);
        }

        private void SetHint(bool isHint)
        {
            var playerOutRaft = IsPlayerOutRaft();
            if (isHint && playerOutRaft)
            {
                var playerController = NetGame.Instance.playerController;
                // The hint can only be clicked when there is no bandit alert, the player is not an
                // admin, and both backpack and equipment hold no named item.
                var isClickAvailable = playerController.isBanditAlert == false && playerController.isAdmin ==false && IsEmpty(playerController.Backpack) && IsEmpty(playerController.Equipment);

                _hintButton.interactable = isClickAvailable;

                _hint.Timer = 0f;
                _hint.gameObject.SetActive(isClickAvailable);

                if (_flyButtonHint.IsNeedHintNow())
                {
                    _flyButtonHint.Dispose();
                    ShowHintFlyNow();
                }
            }
            else
            {
                _hint.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns true for an empty storage, since Count 0 skips the loop. Once a cell with a
        /// non-null Name is found, every later index is skipped without reading it.
        /// </summary>
        private bool IsEmpty(Containers.IStorage storage)
        {
            var buffer = new Containers.Models.Cell();
            var isEmpty = true;
            for (int i = 0, n = storage.Count; i < n; i++)
            {
                if (isEmpty == false)
                {
                    continue;
                }
                storage.TryGet(i, out buffer, true);
                isEmpty = buffer.Name == null;
            }
            return isEmpty;
        }

        /// <summary>
        /// Stops quietly if the child or its Image is missing. Otherwise it forces the image fully
        /// opaque and adds HideHintEmpty to the button's object.
        /// </summary>
        private void ShowHintFlyNow()
        {
            var hintChild = _hint.transform.Find("FlyButton Hint now");
            if(hintChild == null)
            {
                return;
            }
            hintChild.gameObject.SetActive(true);

            var image = hintChild.GetComponent<Image>();
            if(image == null)
            {
                return;
            }

            var currentColor = image.color;
            image.color = new Color(currentColor.r, currentColor.g, currentColor.b, 1f);
            this.gameObject.AddComponent<HideHintEmpty>();
        }
    }

    /// <summary>
    /// The counter is stored under SAVE_KEY. The value -1 means that Dispose already ran, and 0
    /// means that OnBackWindow reset the counter.
    /// </summary>
    public class FlyButtonHint : System.IDisposable
    {
        private const string SAVE_KEY = "show.hint.fly.now";

        private readonly Acme.Gui.Signals.OnBackWindow _onBackWindow;
        private readonly Acme.Cloud.DataService.Interfaces.IDataService _dataService;

        private bool _isNeedShow;
        private int _count;

        /// <summary>
        /// Only returning to the "Game" window resets the counter to 0 and clears the pending hint.
        /// </summary>
        private void OnBackWindow(string name)
        {
            if(name != "Game")
            {
                return;
            }

            _isNeedShow = false;
            _count = 0;
            this.Save();
        }

        /// <summary>
        /// One-shot: it returns true at most once per Load, because the flag is cleared on read.
        /// </summary>
        public bool IsNeedHintNow()
        {
            if(_isNeedShow == false)
            {
                return false;
            }

            _isNeedShow = false;
            return true;
        }

        private void Load()
        {
            _dataService.LoadFromCloud(SAVE_KEY);
            try
            {
                // PlayerPrefs supplies the fallback when the data service has no value.
                var saveValue = _dataService.TryGetValue<int>(SAVE_KEY, UnityEngine.PlayerPrefs.GetInt(SAVE_KEY, 0));
                switch(saveValue)
                {
                    case 0:
                        _count = 0;
                        this.Save();
                        _isNeedShow = false;
                        break;
                    case -1:
                        _count = 0;
                        _isNeedShow = false;
                        break;
                    // A stored value of 1 becomes 2, which is saved and shows the hint; a stored 2
                    // becomes 3, which does not. The hint therefore shows on every other load.
                    default:
                        _count = saveValue + 1;
                        this.Save();
                        _isNeedShow = _count % 2 == 0;
                        break;
                }
            }
            catch(System.Exception e)
            {
                _count = 0;
                this.Save();
                _isNeedShow = false;

                Debug.LogError(e.Message);
            }
        }

        private void Save()
        {
            _dataService.SetValue(SAVE_KEY, _count);
            _dataService.SaveOnCloud(SAVE_KEY);
            _dataService.Save();
        }

        /// <summary>
        /// Writes -1 and saves only once; later calls return early without touching storage.
        /// </summary>
        public void Dispose()
        {
            if(_count == -1)
            {
                return;
            }
            _count = -1;
            this.Save();
        }
    }
}
