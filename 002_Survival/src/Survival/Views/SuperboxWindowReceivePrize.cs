/*
 * A prize pop-up that spins a strip of prize cells like a reel, then shows the prize taken.
 * CreateCell instantiates and tracks cells under _placeForCells, and ClearCells destroys them.
 * RotateCells lays the cells out and sets a travel distance. Update then scrolls them each frame,
 * wrapping cells to the back and slowing down until the distance is used up, and finally calls the
 * end callback. EndRotate fills the take cell and its label.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;

namespace Survival.Views
{
	public class SuperboxWindowReceivePrize : SlidingWindowPrefab, IPopUp
	{
		public void CreateCell(string icon, int amount)
		{
			SuperboxReceivePrizeCell superboxReceivePrizeCell = Object.Instantiate<SuperboxReceivePrizeCell>(this._cellPrefab, this._placeForCells);
			superboxReceivePrizeCell.Set(icon, amount);
			this._cells.Add(superboxReceivePrizeCell);
		}

		public void ClearCells()
		{
			int count = this._cells.Count;
			for (int i = 0; i < count; i++)
			{
				Object.Destroy(this._cells[i].gameObject);
			}
			this._cells.Clear();
		}

		public void ShowButton(bool show)
		{
		}

		public void Listen(Action onTake)
		{
			this._onTakeButton.Listen(onTake);
		}

		public override void Unlisten()
		{
			this._onTakeButton.RemoveAll();
		}

		/// <summary>
		/// Cell i starts at x = CELL_SIZE * (i + 1), so with 100-unit cells the first sits at 100.
		/// The travel distance is one full strip plus the stop index: with 5 cells and stop index
		/// 2, that is 100 * 7 = 700 units.
		/// </summary>
		public void RotateCells(string stopItem, int stopAmount, Action onEnd)
		{
			this._speed = this._startSpeed;
			this._distance = 0f;
			for (int i = 0; i < this._cells.Count; i++)
			{
				RectTransform rectTransform = this._cells[i].transform as RectTransform;
				rectTransform.anchoredPosition = new Vector2(this.CELL_SIZE * (1f + i), 0f);
			}
			this._beginDistance = 0f;
			int stopIndex = this.FindNearlyLast(stopItem, stopAmount);
			this._distance = this.CELL_SIZE * (stopIndex + this._cells.Count);
			this._isRotate = true;
			this._onEnd = onEnd;
			this.MaskEnabled(true);
		}

		/// <summary>
		/// Searches from the last cell backwards and returns the highest index whose icon and
		/// amount both match. With no match it returns 0.
		/// </summary>
		private int FindNearlyLast(string item, int amount)
		{
			int index = 0;
			for (int i = this._cells.Count - 1; i >= 0; i--)
			{
				if (string.Equals(this._cells[i].GetIcon(), item) && this._cells[i].GetAmount() == amount)
				{
					index = i;
					break;
				}
			}
			return index;
		}

		private void Update()
		{
			if (!this._isRotate)
			{
				return;
			}
			// The step is capped at the remaining distance, so the strip stops exactly on the
			// target instead of overshooting it.
			float step = Mathf.Min(this._speed * Time.deltaTime, this._distance);
			this._distance -= step;
			this._beginDistance += step;
			float width = this.CELL_SIZE * this._cells.Count;
			for (int i = 0; i < this._cells.Count; i++)
			{
				RectTransform rectTransform = this._cells[i].transform as RectTransform;
				Vector2 position = rectTransform.anchoredPosition;
				position.x -= step;
				// A cell at x 0 or less jumps forward by the strip width, keeping the strip
				// looping. For example, with 5 cells of 100, a cell at -10 moves to 490.
				if (position.x <= 0f)
				{
					position.x += width;
				}
				rectTransform.anchoredPosition = position;
			}
			// Speed drops by _speedDown1 per second but never below one CELL_SIZE per second, so
			// the reel keeps moving until the distance runs out.
			this._speed = Mathf.Max(this._speed - this._speedDown1 * Time.deltaTime, this.CELL_SIZE);
			if (this._distance <= 0f)
			{
				// The mask is disabled and _isRotate cleared before _onEnd runs, so the callback
				// can start another spin.
				this.MaskEnabled(false);
				this._isRotate = false;
				this._onEnd?.Invoke();
			}
		}

		/// <summary>
		/// Returns the index of the cell whose top-left world corner (corner 1) is leftmost. If
		/// every cell lies right of x 1000, the result stays 0.
		/// </summary>
		private int GetMinXCell()
		{
			float minX = 1000f;
			int index = 0;
			for (int i = 0; i < this._cells.Count; i++)
			{
				RectTransform rectTransform = this._cells[i].transform as RectTransform;
				Vector3[] corners = new Vector3[4];
				rectTransform.GetWorldCorners(corners);
				if (corners[1].x < minX)
				{
					minX = corners[1].x;
					index = i;
				}
			}
			return index;
		}

		/// <summary>
		/// The label reads name, " + ", quantity, for example "Wood + 5".
		/// </summary>
		public void EndRotate(string icon, int quantity, string name)
		{
			this._takeCell.Set(icon, quantity);
			this._nameTakeItemText.text = string.Concat(new object[]
			{
				name,
				" + ",
				quantity
			});
		}

		public void MaskEnabled(bool state)
		{
			this._mask.enabled = state;
		}

		public SuperboxWindowReceivePrize()
		{
		}

		[SerializeField]
		private UISimpleButton _onTakeButton;

		[SerializeField]
		private SuperboxReceivePrizeCell _cellPrefab;

		[SerializeField]
		private Transform _placeForCells;

		[SerializeField]
		private SuperboxReceivePrizeCell _takeCell;

		[SerializeField]
		private Text _nameTakeItemText;

		[SerializeField]
		private ToJ.Mask _mask;

		[Header("Rotate properties:")]
		[SerializeField]
		private float _startSpeed;

		[SerializeField]
		private float _speedDown1;

		[SerializeField]
		private float CELL_SIZE;

		private List<SuperboxReceivePrizeCell> _cells = new List<SuperboxReceivePrizeCell>();

		private bool _isRotate;

		private float _startTime;

		private float _speed;

		private float _distance;

		private float _beginDistance;

		private int _circleCount;

		private Action _onEnd;

		/// <summary>
		/// The take and close buttons the manager turns on once the prize is given.
		/// </summary>
		public Button BtnTake, BtnClose;
	}
}
