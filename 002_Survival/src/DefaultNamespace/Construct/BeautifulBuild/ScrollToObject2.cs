/*
 * Scrolls a list of cells to a chosen child and reports which child sits nearest the scroll's
 * centre. ScrollTo turns the scroll rect off, centres the content on the clamped active child,
 * then turns it back on with OnEndDrag subscribed. OnEndDrag snaps to the first or last child by
 * drag speed or position. Update calls the select listeners each time the nearest child changes.
 * Awake must cache the rects before Update or any scroll runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.Construct.BeautifulBuild
{
	public partial class ScrollToObject2 : MonoBehaviour
	{
		[SerializeField] private Transform _objectsParent;
		[SerializeField] private float _speed;
		[SerializeField] private MyScrollRect _scrollRect;

		private RectTransform maskTransform;
		private RectTransform mScrollTransform;
		private RectTransform mContent;
		
		private Action<int> _onSelect;
		private int _oldSelect;
		private int _newSelect;
		private Action<int> _onEndDrag;

		[Inject] private AdvancedShopCellPrefabs _cellPrefabs;

		private float _lastTime;
		private int _lastCenter;

		/// <summary>
		/// With pause set, the scroll runs on the next frame through WaitToScroll.
		/// </summary>
		public void ScrollTo(int index, bool pause)
		{
			if (pause)
			{
				StartCoroutine(WaitToScroll(index));
				return;
			}

			ScrollTo(index);
		}

		public void ListenSelect(Action<int> onSelect)
		{
			_onSelect += onSelect;
		}

		private IEnumerator WaitToScroll(int index)
		{
			yield return null;
			ScrollTo(index);
		}

		private void ScrollTo(int index)
		{
			// Unsubscribing here, before EndScrollTo subscribes again, leaves one OnEndDrag
			// handler from this path however often ScrollTo runs; the rect stays off while the
			// content moves.
			_scrollRect.enabled = false;
			_scrollRect.OnEndMove -= OnEndDrag;
			GetActiveChilds();

			// The selection indices are set only when at least one child is active, with
			// _oldSelect one below, e.g. 4 and 3.
			for (int i = 0; i < _objectsParent.childCount; i++)
			{
				if (_objectsParent.GetChild(i).gameObject.activeSelf)
				{
					_newSelect = index;
					_oldSelect = _newSelect - 1;
					break;
				}
			}

			var content = GetObject(index);
			CenterOnItem(content);

			EndScrollTo();
		}

		public void ListenScrollUp(Action onUp)
		{
		}

		public void ListenScrollDown(Action action)
		{
		}


		private void Update()
		{
			// Each child's y is compared with the content's y plus the scroll rect's y; a child
			// 10000 or more units away is never picked, and if every child is that far, index
			// stays 0.
			float mid = mContent.localPosition.y + mScrollTransform.localPosition.y;
			float min = 10000;
			int index = 0;

			for (int i = 0; i < mContent.childCount; i++)
			{
				float distance = Mathf.Abs(mid - mContent.GetChild(i).localPosition.y);
				if (distance < min)
				{
					min = distance;
					index = i;
				}
			}

			// Listeners hear only changes, and the time of each change is kept in _lastTime.
			if (_lastCenter != index)
			{
				_onSelect?.Invoke(index);
				_lastTime = Time.time;
				_lastCenter = index;
			}
		}

		private void OnEndDrag()
		{
			// The result picks an end: -1 takes the first child, 1 the last.
			var target = GetTargetInLeftRight();
			// The last index is clamped by GetObject and walks back to the last active child.
			var content = target < 0 ? GetObject(0) : GetObject(_objectsParent.childCount - 1);

			if (content is null) return;

			CenterOnItem(content);

			_scrollRect.DisableScrollAnimator();
		}

		private int GetTargetInLeftRight()
		{
			var content = mContent.gameObject;
			// Position and velocity are read along the axis the scroll rect reports; the velocity
			// is first turned into the content's local space.
			var target = content.transform.localPosition.GetByIndex(_scrollRect.GetScrollIndex());

			var targetSpeed = content.transform.InverseTransformVector(_scrollRect.GetVelocity()).GetByIndex(_scrollRect.GetScrollIndex());

			const float additionalSpeedOffset = 5;

			// A speed beyond 5 either way picks the end against the drag, e.g. 12 gives -1 and -12
			// gives 1; slower drops fall back to the position's sign, e.g. -40 gives -1.
			switch (targetSpeed)
			{
				case > additionalSpeedOffset:
					return -1;
				case < -additionalSpeedOffset:
					return 1;
			}

			return target < 0 ? -1 : 1;
		}

		private List<RectTransform> GetActiveChilds()
		{
			var childs = new List<RectTransform>();

			for (int i = 0; i < _objectsParent.childCount; i++)
			{
				if (_objectsParent.GetChild(i).gameObject.activeSelf)
				{
					childs.Add(_objectsParent.GetChild(i).GetComponent<RectTransform>());
				}
			}

			return childs;
		}

		private float GetRubricSize(int rubric)
		{
			// Rubrics 0 to 5 map to their prefab heights, with 1 and 4 sharing the weapon cell;
			// any other number throws.
			switch (rubric)
			{
				case 0:
					return _cellPrefabs.RubricPrefab.GetComponent<RectTransform>().rect.height;
				case 1 or 4:
					return _cellPrefabs.WeaponPreCell.GetComponent<RectTransform>().rect.height;
				case 2:
					return _cellPrefabs.ClothesPrefab.GetComponent<RectTransform>().rect.height;
				case 3:
					return _cellPrefabs.SructurePrefab.GetComponent<RectTransform>().rect.height;
				case 5:
					return _cellPrefabs.IAPPrefab.GetComponent<RectTransform>().rect.height;
			}

			throw new ArgumentOutOfRangeException(nameof(rubric));
		}

		private RectTransform GetObject(int index)
		{
			// The index is clamped into range, e.g. 10 with 7 children becomes 6; an inactive
			// child passes the request back one step, and index 0 is returned even when inactive.
			if (index >= _objectsParent.childCount)
			{
				index = _objectsParent.childCount - 1;
			}

			else if (index < 0)
			{
				index = 0;
			}

			if (_objectsParent.GetChild(index).gameObject.activeSelf == false && index > 0)
			{
				return GetObject(index - 1);
			}

			return _objectsParent.GetChild(index).GetComponent<RectTransform>();
		}

		private int ScoreObjects()
		{
			int score = 0;

			for (int i = 0; i < _objectsParent.childCount; i++)
			{
				if (_objectsParent.GetChild(i).gameObject.activeSelf)
				{
					score++;
				}
			}

			return score;
		}

		public void CenterOnItem(RectTransform target)
		{
			if (target == null)
				return;

			// Layout is rebuilt first so that the target's local position is current.
			Canvas.ForceUpdateCanvases();

			Vector2 viewportLocalPosition = _scrollRect.viewport.localPosition;
			Vector2 childLocalPosition =
				_scrollRect.content.localPosition
				+ target.localPosition
				;
			// Content moves opposite to the child's offset from the viewport, e.g. viewport y 0 and child
			// at y -300 put content at 300.
			Vector2 newContentPosition =
				new Vector2(
					_scrollRect.content.localPosition.x - (childLocalPosition.x - viewportLocalPosition.x),
					_scrollRect.content.localPosition.y - (childLocalPosition.y - viewportLocalPosition.y)
				);

			_scrollRect.content.localPosition = newContentPosition;
		}

		private void EndScrollTo()
		{
			_scrollRect.enabled = true;
			_scrollRect.OnEndMove += OnEndDrag;
		}

		public void Init()
		{
			var rect = _objectsParent.GetComponent<RectTransform>();

			// With at least one child present, the padding of a RectMask2D on the container's
			// parent is set to zero.
			if (_objectsParent.transform.childCount >= 1)
			{
				if (rect.parent.TryGetComponent(out RectMask2D mask))
				{
					mask.padding = Vector4.zero;
				}
			}
		}

		private void Reset()
		{
		}

		private Vector3 GetWidgetWorldPoint(RectTransform target)
		{
			//pivot position + item size has to be included
			var pivotOffset = new Vector3(
				(0.5f - target.pivot.x) * target.rect.size.x,
				(0.5f - target.pivot.y) * target.rect.size.y, 0f);
			// The pivot offset moves the position to the rect's centre, e.g. pivot (0, 1) and size
			// 100 by 50 give (50, -25).
			var localPosition = target.localPosition + pivotOffset;
			return target.parent.TransformPoint(localPosition);
		}

		private Vector3 GetWorldPointInWidget(RectTransform target, Vector3 worldPoint)
		{
			var localPoint = target.InverseTransformPoint(worldPoint);
			var delta = target.pivot;
			// Example: pivot (0.5, 0.5) and size 100 by 100 turn the pivot's own point into (-50,
			// -50).
			localPoint -= new Vector3(delta.x * target.rect.size.x, delta.y * target.rect.size.y);
			return localPoint;
		}

		public void ListenBeginDrag(Action onBeginDrag)
		{
		}

		public void ListenEndDrag(Action<int> onEndDrag)
		{
			_onEndDrag += onEndDrag;
		}

		public void SetEnableScroll(bool isEnable)
		{
			_scrollRect.enabled = isEnable;
		}

		/// <summary>
		/// The objects the scroll goes between (the shop's current cell container).
		/// </summary>
		public RectTransform ObjContainer
		{
			// The serialized Transform is cast, so it must be a RectTransform.
			get => (RectTransform)_objectsParent;
			set => _objectsParent = value;
		}

		public void ScrollToChild(int index) => ScrollTo(index, false);

		/// <summary>
		/// The list takes its scroll's rect, content and viewport as it wakes.
		/// </summary>
		private void Awake()
		{
			mScrollTransform = _scrollRect.GetComponent<RectTransform>();
			mContent = _scrollRect.content;
			maskTransform = _scrollRect.viewport;
		}
	}
}
