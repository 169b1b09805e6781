/*
 * Drives an inventory cell that may hold a draggable item. Set reads the cell: a weapon gets an
 * icon laid out by weapon type, its damage text and a durability bar, and, one frame later when
 * the cell is active, press and drag handlers that call the callback stored by ListenSet. Any
 * other item, or no cell, ends as a cleared cell that only handles pointer down. RefreshHealth and
 * ShowBlocked share _isAvailable and the Available animator flag, which decide whether pointer
 * down and drag reach the drag base class. SetBackground and ClearBackground show or hide a
 * placeholder icon; the one-argument forms act after a 0.35 s delay.
 */
using System;
using Acme.Utils;
using Containers.Models;
using Things.Models;
using UnityEngine.UI;
using UnityEngine;
using Zenject;
using Survival.Weapon.Models;
using Survival.Windows.Panels.NewStations.Burner;
using InteractableDescription.Views;
using InteractableInterface.Interfaces;

namespace Survival.Widgets.UI.Cells_Controllers
{
    public class UIDragItemCell : AbstractDragCell
    {
        /// <summary>
        /// Sampled by RefreshHealth at the worn fraction of durability, and by Active at 0, the
        /// colour for full durability.
        /// </summary>
        [SerializeField] private Gradient _damageColor;
        [SerializeField] private Slider _health;
        [SerializeField] private Image _bar;
        [SerializeField] private Image _iconBacground;
        [SerializeField] private Text _labelBackground;

        [SerializeField] private Animator _anim;

        [SerializeField] private GameObject _weaponIcons;
        [SerializeField] private Text _weaponDamage;
        [SerializeField] private GameObject _backNormal;
        [SerializeField] private GameObject _backBlocked;

        /// <summary>
        /// SetObjectDescription resolves this from the project container when injection has not
        /// filled it, but Set and RefreshHealth use it as it is.
        /// </summary>
        [Inject] private Weapon.Models.WeaponModels _weapons;

        /// <summary>
        /// Reads the item through the CellView's current cell, not through the cell last passed to
        /// Set; it is null when that cell or its item is null.
        /// </summary>
        public Item Item
        {
            get
            {
                var cell = GetComponent<CellView>()?.GetCell();

                if (cell == null)
                    return null;

                return cell.Item;
            }
        }

        private float _size;
        /// <summary>
        /// True for a weapon that has a model and is not an AstroGun: its icon fills the cell with
        /// a 4-pixel margin instead of the smaller inset box.
        /// </summary>
        private bool _isBackground;

        /// <summary>
        /// A weapon cell only gets press and drag handlers if this is set when Set's deferred step
        /// runs.
        /// </summary>
        private Action _onSet;

        /// <summary>
        /// While true, the pointer-down and drag handlers attached by Set ignore input.
        /// RefreshHealth sets it for a weapon below 5% of its model's durability, and Clear resets
        /// it.
        /// </summary>
        private bool _isAvailable;

        /// <summary>
        /// Parameter ids are hashed once per instance, so the SetBool calls skip string lookups.
        /// </summary>
        private readonly int _animBlink = Animator.StringToHash("Blink");
        private readonly int _animAvailable = Animator.StringToHash("Available");

        private CraftObjectDescription _objectDescription;

        private void Awake()
        {
            _isAvailable = false;
            _isBackground = false;
        }

        private void Start()
        {
        }

        public void ListenSet(Action onSet)
        {
            _onSet = onSet;
        }

        /// <summary>
        /// Needs a first child with an Image. Past zero durability it also needs Item to be
        /// non-null and to have a weapon model. With no slider or bar it changes nothing.
        /// </summary>
        private void RefreshHealth(float durability)
        {
            var image = transform.GetChild(0).GetComponent<Image>();

            if (_health == null || _bar == null)
            {
                return;
            }

            // Zero durability hides the bar, refills the slider, drops the Available flag and
            // leaves input open.
            if (durability == 0)
            {
                image.material = image.material;
                _health.gameObject.SetActive(false);
                _health.value = _health.maxValue;

                _anim.SetBool(_animAvailable, false);

                _isAvailable = false;
                return;
            }

            var maxDurability = _weapons.Get(Item.Uid).Durability;

            // Worked case: durability 30 against a model maximum of 100 gives value 0.7, so the
            // slider sits at 0.7 and the bar takes the gradient colour at 0.7.
            var value = 1f - durability / maxDurability;

            _health.gameObject.SetActive(true);
            _health.value = value;
            _bar.color = _damageColor.Evaluate(value);

            _anim.SetBool(_animAvailable, true);

            image.material = image.material;
            _isAvailable = false;

            // For a maximum of 100, durability 4 is under the 5 threshold: _isAvailable turns true
            // and the handlers from Set stop passing pointer down and drag on.
            var isDown = durability < maxDurability * 0.05f;
            if (isDown)
            {
                _isAvailable = true;
            }
        }

        public void UnlistenSet()
        {
            _onSet = null;
        }

        private void SetAvailable()
        {
            _anim.SetBool(_animAvailable, true);
        }

        public void SetBlink(bool cond)
        {
            _anim.SetBool(_animBlink, cond);
        }

        /// <summary>
        /// Loads the weapon's sprite from Resources under CraftedItems and reapplies the layout
        /// chosen by _isBackground. With no item the icon is left as it is; with no model or no
        /// sprite the icon is hidden.
        /// </summary>
        private void SetObjectDescription()
        {
            if (this.Item == null)
                return;

            if (_weapons == null) _weapons = ProjectContext.Instance.Container.Resolve<Weapon.Models.WeaponModels>();

            var objectDescription = _weapons.Get(this.Item.Uid);
            if (objectDescription != null)
            {
                var icon = $"CraftedItems/{objectDescription.Icon}";

                if (_isBackground)
                {
                    var rect = transform.GetComponent<RectTransform>().rect;

                    _iconBacground.rectTransform.anchorMin = new Vector2(0, 0);
                    _iconBacground.rectTransform.anchorMax = new Vector2(1, 1);

                    _iconBacground.rectTransform.offsetMin = new Vector2(4, 4);
                    _iconBacground.rectTransform.offsetMax = new Vector2(-4, -4);
                }
                else
                {
                    var rect = transform.GetComponent<RectTransform>().rect;
                    var minX = rect.width / 2 - (rect.width / 2 - 16) * 0.75f;
                    var minY = rect.height / 2 - (rect.height / 2 - 26) *  0.85f;

                    var maxX = rect.width / 2 + (rect.width / 2 - 16) * 0.75f;
                    // maxX and maxY are measured from the left and bottom edge, and the offsetMax
                    // line below turns them into offsets from the right and top edge. The top inset
                    // uses 25 and 0.70 rather than 26 and 0.85, so the icon is not centred vertically.
                    var maxY = rect.height / 2 + (rect.height / 2 - 25) * 0.70f;

                    _iconBacground.rectTransform.anchorMin = new Vector2(0, 0);
                    _iconBacground.rectTransform.anchorMax = new Vector2(1, 1);

                    _iconBacground.rectTransform.offsetMin = new Vector2(minX, minY);
                    _iconBacground.rectTransform.offsetMax = new Vector2(maxX - rect.width, maxY - rect.height);
                }

                var sprite = Resources.Load<Sprite>(icon);
                if (sprite != null)
                {
                    _iconBacground.sprite = Resources.Load<Sprite>(icon);
                    _iconBacground.enabled = true;

                    return;
                }
            }

            _iconBacground.enabled = false;
        }

        /// <summary>
        /// Existing press, down and drag handlers are removed first, so calling Set again never
        /// stacks them. A cell whose item is null returns below with no handlers at all.
        /// </summary>
        public override void Set(Cell cell)
        {
            _weaponDamage.text = "";

            var card = GetComponent<CellView>();

            card.UnlistenPress();
            card.UnlistenDown();
            card.UnlistenDrag();

            // With no icon image assigned, the cell is left without handlers and otherwise
            // untouched.
            if (_iconBacground == null) return;

            if (cell != null)
            {
                if (cell.Item == null) return;

                // Non-weapon items leave this block without returning and end in the same Clear
                // and pointer-down handler as a null cell.
                if (cell.Item.Kind != Things.Enums.ThingClass.Weapon)
                {
                    _isBackground = false;
                    _iconBacground.enabled = true;

                    _weaponIcons.SetActive(false);
                }
                else
                {
                    var item = _weapons.Get(cell.Item.Uid);
                    // A weapon with no model, or an AstroGun, uses the inset box below.
                    _isBackground = item != null && !(item is AstroGun);

                    if (_isBackground)
                    {
                        var rect = transform.GetComponent<RectTransform>().rect;

                        _iconBacground.rectTransform.anchorMin = new Vector2(0, 0);
                        _iconBacground.rectTransform.anchorMax = new Vector2(1, 1);

                        _iconBacground.rectTransform.offsetMin = new Vector2(4, 4);
                        _iconBacground.rectTransform.offsetMax = new Vector2(-4, -4);
                    }
                    else
                    {
                        var rect = transform.GetComponent<RectTransform>().rect;

                        // Worked case for a 100 by 100 cell: minX 24.5, minY 29.6, maxX 75.5 and
                        // maxY 67.5. So offsetMax is (-24.5, -32.5), and the icon spans x 24.5 to
                        // 75.5 and y 29.6 to 67.5, the same box SetObjectDescription builds.
                        var minX = rect.width / 2 - (rect.width / 2 - 16) * 0.75f;
                        var minY = rect.height / 2 - (rect.height / 2 - 26) * 0.85f;

                        var maxX = rect.width / 2 + (rect.width / 2 - 16) * 0.75f;
                        var maxY = rect.height / 2 + (rect.height / 2 - 25) * 0.70f;

                        _iconBacground.rectTransform.anchorMin = new Vector2(0, 0);
                        _iconBacground.rectTransform.anchorMax = new Vector2(1, 1);

                        _iconBacground.rectTransform.offsetMin = new Vector2(minX, minY);
                        _iconBacground.rectTransform.offsetMax = new Vector2(maxX - rect.width, maxY - rect.height);
                    }

                    SetObjectDescription();

                    _weaponIcons.gameObject.SetActive(true);

                    // Durability is read and handlers are bound when this runs, not when Set is
                    // called, so on an active cell a ListenSet made later in the same frame still
                    // counts.
                    var funcAwake = new Action(() =>
                    {
                        var integrity = cell.Durability;
                        var maxIntegrity = _weapons.Get(cell.Item.Uid).Durability;

                        _weaponDamage.text = "";

                        card.ListenDown(pointerData =>
                        {
                            if (!_isAvailable)
                                OnPointerDown(pointerData);
                        });

                        // Press and drag are bound only with a callback and positive durability; a
                        // weapon at zero keeps just the pointer-down handler.
                        if (_onSet != null && integrity > 0)
                        {
                            // Returning here also skips RefreshHealth and the background toggles
                            // below.
                            if (_weaponDamage == null || _weaponIcons == null) return;

                            SetAvailable();
                            _weaponDamage.text = GetDPS(_weapons.Get(cell.Item.Uid)).ToString();

                            card.ListenPress(data =>
                            {
                                // A press that ended a drag, or one on a disabled cell, does not
                                // count as a selection.
                                if (data.pointerDrag != null || !isActiveAndEnabled)
                                    return;

                                _onSet();
                            });

                            card.ListenDrag(pointerData =>
                            {
                                if (!_isAvailable)
                                    OnDrag(pointerData);
                            });
                        }

                        RefreshHealth(integrity);

                        _backNormal.SetActive(true);
                        _backBlocked.SetActive(false);
                    });

                    // Unity cannot start a coroutine on an inactive GameObject, so an inactive
                    // cell runs the step at once instead of one frame later.
                    if (this.gameObject.activeInHierarchy)
                        StartCoroutine(IEAwake(funcAwake));
                    else
                        funcAwake();

                    return;
                }
            }

            Clear();

            card.ListenDown(pointerData =>
            {
                if (!_isAvailable)
                    OnPointerDown(pointerData);
            });

            _weaponIcons.SetActive(false);
        }

        /// <summary>
        /// The cast truncates, so a MaxDamage of 12.9 shows as 12.
        /// </summary>
        private int GetDPS(WeaponModel weapon)
        {
            return (int)weapon.MaxDamage;
        }

        /// <summary>
        /// Does nothing on a destroyed object (by Unity's null comparison), an object inactive in
        /// the hierarchy, or one missing its animator or backs. A non-weapon cell with its icon
        /// background showing, such as a placeholder, only has that icon and its label tinted.
        /// Otherwise the first child's Image and the second child's Text are tinted, so those
        /// children must exist.
        /// </summary>
        public override void ShowBlocked(bool blocked)
        {
            if (this == null || transform == null || !this.gameObject.activeInHierarchy || _iconBacground == null)
                return;

            var color = blocked ? new Color(1, 0.47f, 0.47f, 0.8f) : new Color(1, 1, 1, 1f);
            var color2 = blocked ? new Color(1, 1, 1f, 0.8f) : new Color(1, 1, 1, 1f);

            var colorText = blocked ? new Color(0.8f, 0f, 0f, 0.8f) : new Color(0.69f, 0.4f, 0.09f, 1f);
            var colorText2 = blocked ? new Color(0.8f, 0f, 0f, 0.8f) : new Color(1f, 1f, 1f, 1f);

            if (this._anim == null || this._backNormal == null || this._backBlocked == null)
                return;

            this._anim.SetBool(this._animAvailable, false);

            this._backNormal.SetActive(!blocked);
            this._backBlocked.SetActive(blocked);

            if (!this.IsItem() && this._iconBacground.enabled == true)
            {
                this._iconBacground.color = color;
                this._labelBackground.color = colorText;

                return;
            }

            var icon = transform.GetChild(0).GetComponent<Image>();
            var text = transform.GetChild(1).GetComponent<Text>();

            icon.raycastTarget = false;

            icon.color = color2;
            text.color = colorText2;

            // A missing cell counts as zero durability. At zero the Available flag comes back on
            // and the icon stays out of raycasts; otherwise the icon takes raycasts again.
            var integrity = GetComponent<CellView>()?.GetCell()?.Durability ?? 0;
            if (integrity == 0)
                this.SetAvailable();
            else
                icon.raycastTarget = true;
        }

        /// <summary>
        /// True only when the CellView's cell holds a weapon; any other item returns false.
        /// </summary>
        public bool IsItem()
        {
            var cell = GetComponent<CellView>()?.GetCell();

            if (cell == null || cell.Item == null)
                return false;

            return cell.Item.Kind == Things.Enums.ThingClass.Weapon;
        }

        /// <summary>
        /// Acts at once: clears the cell, then shows the sprite at the given Resources path at 70%
        /// opacity with its label and removes all pointer handlers. An empty or null icon hides
        /// both. A call that passes only an icon binds to the one-argument overload instead,
        /// because C# prefers a candidate that needs no default arguments.
        /// </summary>
        public void SetBackground(string icon, string label = "")
        {
            Clear();

            if (_iconBacground == null || _labelBackground == null) return;

            _iconBacground.color = new Color(1f, 1f, 1f, 0.7f);
            _labelBackground.color = new Color(1f, 1f, 1f, 0.7f);

            _onSet = null;

            if (!string.IsNullOrEmpty(icon))
            {
                var card = GetComponent<CellView>();

                card.UnlistenPress();
                card.UnlistenDown();
                card.UnlistenDrag();

                _iconBacground.sprite = Resources.Load<Sprite>(icon);
                _iconBacground.enabled = true;

                _labelBackground.text = label;
                _labelBackground.enabled = true;

                return;
            }

            _iconBacground.enabled = false;
            _labelBackground.enabled = false;
        }

        /// <summary>
        /// Resets the bar to the gradient at 0, the colour RefreshHealth gives a weapon at full
        /// durability.
        /// </summary>
        protected override void Active()
        {
            base.Active();

            if (_bar != null)
                _bar.color = _damageColor.Evaluate(0);
        }

        /// <summary>
        /// Resets the weapon and placeholder visuals, the callback and the input-blocking flag, but
        /// leaves the CellView handlers bound; Set removes those itself.
        /// </summary>
        public override void Clear()
        {
            _weaponDamage.text = "";

            var background = transform.Find("Background");
            if (background != null)
            {
                var img = background.GetComponent<Image>();
                if (img != null)
                    img.color = new Color(0.07650512f, 0.1170981f, 0.2641509f, 1f);
            }

            if (_weaponIcons != null)
                _weaponIcons.SetActive(false);

            if (_iconBacground != null)
            {
                _iconBacground.enabled = false;
                _labelBackground.enabled = false;
            }

            if (_health != null)
                _health.gameObject.SetActive(false);

            UnlistenSet();

            _onSet = null;

            _isAvailable = false;
            _anim.SetBool(_animAvailable, _isAvailable);
        }

        /// <summary>
        /// Runs through a coroutine, so the cell must be active. A Set made during the 0.35 s wait
        /// still has its icon hidden once the delay ends.
        /// </summary>
        public void ClearBackground()
        {
            ClearWithDelay(() =>
            {
                if (_iconBacground == null || _labelBackground == null) return;

                _iconBacground.enabled = false;
                _labelBackground.enabled = false;
            }, 0.35f);
        }

        /// <summary>
        /// Unlike the two-argument form, this waits 0.35 s, does not Clear, lightens the Background
        /// child to half opacity and blanks the label text without hiding the label. With a
        /// non-empty icon, a Set made during the wait has its handlers removed when this runs.
        /// </summary>
        public void SetBackground(string icon)
        {
            ClearWithDelay(() =>
            {
                var background = transform.Find("Background");
                if (background != null)
                {
                    var img = background.GetComponent<Image>();
                    if (img != null)
                        img.color = new Color(1, 1, 1f, 0.5f);
                }

                if (_iconBacground == null || _labelBackground == null) return;

                _iconBacground.color = new Color(1f, 1f, 1f, 0.7f);

                _onSet = null;

                if (!string.IsNullOrEmpty(icon))
                {
                    var card = GetComponent<CellView>();

                    card.UnlistenDown();
                    card.UnlistenDrag();
                    card.UnlistenPress();

                    _iconBacground.sprite = Resources.Load<Sprite>(icon);
                    _iconBacground.enabled = true;

                    _labelBackground.text = "";

                    return;
                }

                _iconBacground.enabled = false;

            }, 0.35f);
        }

        /// <summary>
        /// Yielding null resumes on the next frame, which is the one-frame delay Set uses.
        /// </summary>
        private System.Collections.IEnumerator IEAwake(Action onAwake)
        {
            yield return null;
            onAwake();
        }

        private void ClearWithDelay(Action onClear, float delay)
        {
            StartCoroutine(ClearAfter(onClear, delay));
        }

        private System.Collections.IEnumerator ClearAfter(Action onClear, float delay)
        {
            yield return new WaitForSeconds(delay);
            onClear();
        }

        public void SetHealthActive(bool on)
        {
            if (_health != null)
                _health.gameObject.SetActive(on);
        }

        /// <summary>
        /// The border and the overlay a station's cell fills while its production runs.
        /// </summary>
        public Image Border;
        public Image Overlay;

        private IInteractableComponent _description;

        /// <summary>
        /// Names the cell's interactable by its key, so its description can be found.
        /// </summary>
        public void Set(Func<string> key, IInteractableComponent component, UIDragItem dragItem)
        {
            // Because of ?. the key function is not called at all when the component is null.
            _description = component;
            _description?.SetComponentUid(key());
        }

        public void UnsetDescription()
        {
            _description?.SetComponentUid(null);
            _description = null;
        }

        /// <summary>
        /// Only switches dragging off; passing false leaves _active unchanged.
        /// </summary>
        public void SetDragForbidden(bool forbidden)
        {
            if (forbidden)
                _active = false;
        }

        /// <summary>
        /// A station's cell: its description, and its click and drag bound to the cell.
        /// </summary>
        public void Listen(Func<string> key, IInteractableComponent component, UIDragItem dragItem, Action onClick, Action onDrag)
        {
            Set(key, component, dragItem);
            Listen(onClick, onDrag, dragItem);
        }

        /// <summary>
        /// What befalls the cell's item, reached as UIDragItemCell.Action.Pick.
        /// </summary>
        public enum CellAction { Pick }
        /// <summary>
        /// The empty struct's property always returns CellAction.Pick, and the static field is just
        /// its default value.
        /// </summary>
        public struct CellActions { public CellAction Pick => CellAction.Pick; }
        public static readonly CellActions Action = default;

        /// <summary>
        /// A station input's cell: onAction hears the item picked up (a drag begins), onPrefab the
        /// object it is dropped on.
        /// </summary>
        public void Inject(DataItemCell data, Action<CellAction> onAction, Action<GameObject> onPrefab) =>
            ListenEndDrag(() => onAction(CellAction.Pick), onPrefab);

        /// <summary>
        /// A slot's cell open or blocked, blinking or not.
        /// </summary>
        public void SetEnabled(bool enabled, bool blink, bool available)
        {
            // ShowBlocked returns early on an inactive cell, but the blink flag is set either way.
            ShowBlocked(!enabled);
            SetBlink(blink);
        }

        /// <summary>
        /// A gift cell: its count's text, its icon, what a click on it does, and the cell it shows.
        /// </summary>
        public Text CountText => _label;
        public Image IconImage => _icon;
        public Action PointerClicked;

        /// <summary>
        /// A gift cell goes through Set, so it gets the same weapon and non-weapon handling as any
        /// other cell.
        /// </summary>
        public void Init(Cell cell, UiCellColor.List color) => Set(cell);
    }
}
