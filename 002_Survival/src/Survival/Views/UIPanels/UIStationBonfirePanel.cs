/*
 * Drives the bonfire station screen on top of the shared station panel base. Listen wires the
 * result display, output grid, drop zone, hint event, speed-up and item suggester. SetRecipe and
 * UpdateInteractable then reflect the chosen recipe in the five progress slots and in the input
 * slots, which sit at offset 6 in the base's _items and _containers arrays. Per-slot setters
 * update timers, costs, sprites and blinking by slot index. Unlisten detaches the hint handler
 * that Listen added.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Models;
using Survival.Views.Panels;
using Survival.Widgets;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
	public class UIStationBonfirePanel : UIStationAbstractPanel
	{
		[SerializeField]
		private UIDragContainerDisplay _gridOutput;

		[SerializeField]
		private Text _duration;

		[SerializeField]
		private UIBonfireResultDisplay _resultDisplay;

		[SerializeField]
		private UIBonfireProgressContainerDisplay _progressDisplay;

		[SerializeField]
		private ItemDropZone _dropZone;

		public void Listen(string name, Action<int> onCollect, UIDragItem dragItem, Action onBack, Action onCook, Action<int> onBuy, Action<int> onSpeedUp, Action<int> onFirstBuy, Action onDrag)
		{
			this._name.text = name;
			this._resultDisplay.Show(onCollect);
			this._gridOutput.Init(dragItem);
			this._dropZone.Init(onDrag);
			// A matching -= in Unlisten is needed; without it, repeated Listen calls would stack
			// ShowHint handlers.
			this._hintDisplay.onUid += new Action<int, string, string>(this.ShowHint);
			this._progressDisplay.Listen(onSpeedUp);
			this._itemSuggester.Listen(onFirstBuy);
		}

		public override void Unlisten()
		{
			this._buttonLevelBack.Unlisten();
			this._buttonBack.Unlisten();
			this._continueContainer.Unlisten();
			this._buttonContinue.Unlisten();
			this._buyContainer.Unlisten();
			this._buttonBuy.Unlisten();
			this._buttonSpeedUp.Unlisten();
			this._blockSlotButton.Unlisten();
			this._progressDisplay.Unlisten();
			this._itemSuggester.Unlisten();
			this._hintDisplay.onUid -= this.ShowHint;
		}

		public override void ContainerRegister()
		{
			// Every progress slot registers the same drop zone under consecutive container ids.
			// For example, with 5 slots the ids STATION_INPUT_BONFIRE_1 through +4 all map to
			// _dropZone.
			for (int i = 0; i < this._progressDisplay._slots.Length; i++)
			{
				ContainerController.Register(Container.STATION_INPUT_BONFIRE_1 + i, this._dropZone);
			}
		}

		public void ShowHint(int index, string text, string icon)
		{
			// The slot index is ignored, so every hint shows at the default position.
			this._hintDisplay.SetHint(true, default(Vector3), text, icon, 0f, 0f, true);
		}

		public void SetRecipe(StationRecipe recipe)
		{
			this._recipeName.SetInteractable(false, false, false, false);
			if (!string.IsNullOrEmpty(recipe.Icon))
			{
				this._recipeResultIcon.sprite = SpriteService.Instance.Get(recipe.Icon, 1f);
			}
			else
			{
				this._recipeResultIcon.sprite = null;
			}
			this._recipeName.SetText(Translate.Instance.Get(recipe.Name), true);
			this._recipeName.SetIcon(recipe.Icon);
			int recipeTime = recipe.Time;
			// Exactly five recipe entries are walked, so recipe.items and _progressDisplay._slots
			// must each hold at least five.
			for (int i = 0; i < 5; i++)
			{
				if (recipe.items[i] == null)
				{
					// -1 marks the slot as having no required item.
					this._progressDisplay._slots[i].item = -1;
					this._progressDisplay._slots[i].RemoveText();
				}
				else
				{
					this._progressDisplay._slots[i].item = recipe.items[i].Index;
					// Item times are doubled before display. An item Time of 45 shows as "01:30".
					this._progressDisplay._slots[i].SetText(this.GetTime((int)this._countdown.time), this.GetTime(recipe.items[i].Time * 2));
				}
			}
			this._duration.text = string.Format(Translate.Instance.Get("RECIPE_TIME"), this.GetTime(recipeTime * 2));
		}

		private string GetTime(int time)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds((double)time);
			// Minutes are floored from TotalMinutes rather than taken modulo 60, so hours stay
			// folded into minutes. For example, 3725 seconds gives "62:05".
			return string.Format("{0:00}:{1:00}", Math.Floor(timeSpan.TotalMinutes), timeSpan.Seconds);
		}

		public void ResetRecipe()
		{
			this._recipeName.SetText(Translate.Instance.Get("NO_RECIPES"), true);
			this._recipeName.SetIcon("");
		}

		public void Refresh()
		{
			this._progressDisplay.Refresh();
		}

		public void UpdateInteractable(StationRecipe reciept)
		{
			if (reciept != null)
			{
				this._recipeName.SetInteractable(true, false, false, false);
				this._compatible = true;
				// Input slot i maps to _items and _containers at i + 6.
				for (int i = 0; i < 5; i++)
				{
					this._items[i + 6].SetEnabled(false, false, false);
					if (reciept.items[i] == null)
					{
						this._containers[i + 6].ConfigureItemSuggesterForSlot();
					}
					else
					{
						// _compatible ends true only if every slot the recipe fills is compatible.
						// Empty recipe slots do not affect it.
						this._compatible &= this._progressDisplay._slots[i].isCompatible;
						if (!this._progressDisplay._slots[i].isCompatible)
						{
							// An incompatible slot suggests only the one item the recipe asks for.
							this._containers[i + 6].ConfigureItemSuggester(new Item[]
							{
								this._itemDB.Get(reciept.items[i].Index)
							});
						}
					}
				}
				return;
			}
			this._recipeName.SetInteractable(false, false, false, false);
			this._compatible = false;
			for (int j = 0; j < 5; j++)
			{
				// With no recipe, slot j is enabled when storage1Lvl is at least j. For example,
				// level 2 enables slots 0, 1 and 2.
				this._items[j + 6].SetEnabled(this._data.station.storage1Lvl >= j, false, false);
				this._containers[j + 6].ConfigureItemSuggesterForSlot();
			}
		}

		public void UpdateTree()
		{
			this._upgradesPanel.Show(Translate.Instance.Get(this._data.station.storage2Text), Translate.Instance.Get(this._data.station.jobText));
			this._itemSuggester.Show();
		}

		public void SetTimer(int index, int time)
		{
			this._progressDisplay._slots[index]._text.text = this.GetTime(time);
		}

		public void ResetItem(int index)
		{
			this._progressDisplay._sprites[index].sprite = null;
			this._progressDisplay._slots[index]._button.SetEnabled(false);
		}

		public void SetItem(int index, Item sprite, int count, string buttonText)
		{
			this._progressDisplay.SetItem(index, sprite, count, buttonText);
		}

		public void RefreshSlot(int index, int condition)
		{
			this._progressDisplay.Refresh(index, condition);
		}

		public void SetCostBuyCells(int buyCost, bool firstBuy)
		{
			this._costBuyCells.text = buyCost.ToString();
			// Only the flag is stored here; whatever reads _firstBuy acts on it later.
			this._firstBuy = firstBuy;
		}

		public void SetCostSpeedUp(int index, int cost)
		{
			this._progressDisplay._slots[index].SetCost(cost);
		}

		public void SetBlink(int index, bool cond)
		{
			this._progressDisplay._sprites[index]._blink.enabled = cond;
		}

		public void InputStorageInteractableClick()
		{
			// The bound is inclusive, so inputStorageLvl 0 still enables one slot (index 6).
			for (int i = 0; i <= this._data.station.inputStorageLvl; i++)
			{
				this._items[i + 6].SetEnabled(true, false, false);
				this._containers[i + 6].ConfigureItemSuggesterForSlot();
			}
		}

		public UIStationBonfirePanel()
		{
		}

		/// <summary>
		/// The bonfire's screen as its manager drives it: the inventory of its columns, each slot's texts,
		/// fill and frame, the output places (column and slot), the cells' buy buttons, the buy button with
		/// its mark, the poster, dock, timer, and the views of what is available and why not.
		/// </summary>
		[SerializeField] public GameObject Inventory, Exclamation, Poster, Available, Reason, Timer, Min, Max;
		[SerializeField] public Image[] SlotFill = new Image[0], Frames = new Image[0];
		/// <summary>
		/// Defaults to five entries, matching the five slots SetRecipe walks; serialized data can
		/// replace them.
		/// </summary>
		[SerializeField] public SlotText[] SlotStrings = { new SlotText(), new SlotText(), new SlotText(), new SlotText(), new SlotText() };
		[SerializeField] public OutputPlace[] Outputs = new OutputPlace[0];
		[SerializeField] public BuyCell[] Buys = new BuyCell[0];
		[SerializeField] public BuyButton Buy;
		[SerializeField] public DockView Dock;

		[Serializable]
		public class SlotText
		{
			public string[] Texts = new string[4];
			public Func<string, string>[] LocalizeKeys = new Func<string, string>[1];

			/// <summary>
			/// Reads and writes go straight to Texts, so the index must be in 0 to 3 with the
			/// default array.
			/// </summary>
			public string this[int index] { get => Texts[index]; set => Texts[index] = value; }
		}

		[Serializable]
		public class OutputPlace
		{
			public int Column;
			public int Index;
		}

		[Serializable]
		public class BuyCell
		{
			public Button Button;
		}

		public class BuyButton : MonoBehaviour
		{
			/// <summary>
			/// The field is readonly, so the reference never changes, but its Interactable flag can
			/// still be written.
			/// </summary>
			public readonly InteractableState Interactable = new InteractableState();

			public class InteractableState
			{
				public bool Interactable;
			}
		}

		public class DockView : MonoBehaviour
		{
			public int Offset;
		}
	}
}
