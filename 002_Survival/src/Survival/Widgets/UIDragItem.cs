using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Observer;
using Observer.Interfaces;
using Survival.Windows;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets {
	/// <summary>
	/// Icon that follows the pointer, visible only while the screen state is Drag.
	/// </summary>
	public class UIDragItem : AbstractPanel {
		[SerializeField] private Image _icon;
		[SerializeField] private Text _amount;
		
		[Inject]
		private ObserverManager _observerManager;

		private float _size;
		private IObserverLite<ScreenState> _screenObserver;

		private void Start() {
			// The prefab's starting icon width is saved so SetItem can reset the icon to a square
			// of that size.
			_size = _icon.rectTransform.sizeDelta.x;
			
			_screenObserver = _observerManager.GetObserver<ScreenState>("Screen");
			_screenObserver.Update += ScreenObserverOnUpdate;
		}

		private void ScreenObserverOnUpdate(ScreenState screenState) {
			if (screenState == ScreenState.Drag) {
				Show();
			} else {
				Hide();
			}
		}

		/// <summary>
		/// An empty amount leaves the count label blank.
		/// </summary>
		public void SetItem(string sprite, string amount = "") {
			_icon.rectTransform.sizeDelta = new Vector2(_size, _size);
			
			_icon.sprite = Json.GetSprite(sprite);
			_amount.text = amount;
		}

		private void Show() {
			// Raises the grandparent to the last sibling so the dragged icon draws above other
			// panels.
			transform.parent.parent.SetAsLastSibling();
			gameObject.SetActive(true);
		}

		public void Hide() {
			gameObject.SetActive(false);
		}

		/// <summary>
		/// The icon the dragged cell's picture goes on.
		/// </summary>
		public Transform Go => _icon.transform;

		/// <summary>
		/// Shows the icon for a drag that starts on the cell of the source (kept as what is dragged); the caller gives it the cell's sprite.
		/// </summary>
		public Image On(Component cell, UnityEngine.EventSystems.PointerEventData eventData, Containers.IStorage source) {
			From = source.Container;
			Item = (cell as Survival.Windows.Panels.NewStations.Burner.AbstractDragCell)?.Cell;
			Index = System.Array.IndexOf(From.Cells, Item);
			Go.position = eventData.position;
			Show();
			return _icon;
		}

		public void Off() => Hide();

		/// <summary>
		/// Shows the item's icon where the dragged cell is.
		/// </summary>
		public void Listen(RectTransform cell, System.Action onDrop, System.Action onCancel, string icon) {
			SetItem(icon);
			Go.position = cell.position;
			Show();
		}

		public override string Uid => "UIDragItem";

		public override void Listen() {
			
		}

		/// <summary>
		/// Whether things may be dragged.
		/// </summary>
		public bool Enable { get; set; } = true;

		/// <summary>
		/// A pick from a container: the container, the cell picked and its place; Put drops it.
		/// </summary>
		public Containers.Controllers.StackContainer From;
		public int Index { get; private set; } = -1;
		public Containers.Models.Cell Item { get; private set; }

		public bool Get(PickupPool pool) {
			Item = From?.Cells.FirstOrDefault(x => x.Models.Count > 0);
			Index = Item == null ? -1 : System.Array.IndexOf(From.Cells, Item);
			return Item != null;
		}

		public void Put() => Hide();

		/// <summary>
		/// A click on a dragged cell: its index and storage.
		/// </summary>
		public readonly ClickSignal OnClickSignal = new ClickSignal();
		public class ClickSignal : Survival.Signals.Signal<int, Containers.IStorage> { }

		/// <summary>
		/// What is dragged: the uid of the storage it comes from, the storage and the cell's place.
		/// </summary>
		public System.Collections.Generic.KeyValuePair<string, (Containers.IStorage Storage, int Index)> Dragging =>
			new System.Collections.Generic.KeyValuePair<string, (Containers.IStorage, int)>(From?.Storage.Uid, (From?.Storage, Index));

		/// <summary>
		/// Starts a drag of the cell at the index of the storage, into one of the targets; Break stops it.
		/// </summary>
		public void Start(int index, Containers.IStorage storage, Containers.IStorage[] targets) {
			From = storage.Container;
			Index = index;
			Item = storage[index];
			if (!Item.IsEmpty())
				SetItem(Item.Thing.Icon, Item.Quantity.ToString());
			Show();
		}

		public void Break() {
			From = null;
			Index = -1;
			Item = null;
			Hide();
		}
	}
}
