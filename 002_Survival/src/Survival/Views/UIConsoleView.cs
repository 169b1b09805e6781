/*
 * Queues console messages and shows them one by one on a fixed pool of element widgets, each
 * paired in Awake with the point transform at the same index. Show appends to the queue and starts
 * a coroutine if none is running. The coroutine hands each message to the first inactive element,
 * moved to the start point, and waits a frame whenever every element is active. It clears its
 * handle once the queue is empty. OnHide drops queued messages and stops the coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using DG.Tweening;
using Survival.Components;
using UnityEngine;

namespace Survival.Views
{
	public partial class UIConsoleView : AbstractPanel
	{
		#region Fields

		[SerializeField] private Transform[] _points;
		[SerializeField] private List<UIConsoleElementComponent> _elements;
		[SerializeField] private Transform _startPoint;
		
		
		private Coroutine _routine;
		private List<Element> _list;
		private List<Point> _pointsList;
		private string _lable;
		private string _red;
		private string _white;

		#endregion

		#region Main

		private void Awake()
		{
			_lable = "<color=#ffa800>";
			_red = "<color=#FF0000>";
			_white = "<color=#FFFFFF>";
			
			_pointsList = new List<Point>();
			_list = new List<Element>();

			// Indexes _points by the element index, so there must be at least as many points as
			// elements.
			for (var i = 0; i < _elements.Count; i++)
			{
				var element = _elements[i];
				var point = _points[i];
				
				_pointsList.Add(new Point
				{
					Element = element,
					transform = point,
					Index = i
				});
			}
		}

		public void SetLable(string lable)
		{
			// Takes a hex colour without its leading '#'; for example "00FF00" gives
			// "<color=#00FF00>".
			_lable = $"<color=#{lable}>";
		}

		/// <summary>
		/// The console's title, worded by its manager; the colour its lines start with stays SetLable's.
		/// </summary>
		public Observer.Models.Observable<string> Label { get; } = new Observer.Models.Observable<string>(false);

		public void Show(string icon, string message, int count, string background)
		{
			_list.Add(new Element
			{
				Icon = icon,
				Message = message,
				Count = count,
				Background = background
			});
			
			if(_routine == null)
				_routine = StartCoroutine(ShowElements());
		}
		
		#endregion

		#region Display

		private IEnumerator ShowElements()
		{
			// Starts on the next frame, so Show has kept the running coroutine before the end of the
			// loop clears it.
			yield return null;

			while (_list.Count > 0)
			{
				// A point is free while its element's game object is inactive. Elements are only
				// switched on here, so a point frees up when its element is deactivated elsewhere.
				var element = GetFreePoint();

				if (element == null)
				{
					yield return new WaitForEndOfFrame();
					continue;
				}
				
				element.transform.position = _startPoint.position;
				element.Element.gameObject.SetActive(true);
				
				var item = _list[0];
				
				_list.RemoveAt(0);
				
				// A positive count is appended in red after a colon. With the default label,
				// message "Wood" with count 3 gives "<color=#ffa800>Wood: <color=#FF0000>3". Zero
				// or negative counts are left out.
				var message = item.Count > 0
					? $"{_lable}{item.Message}: {_red}{item.Count}"
					: $"{_lable}{item.Message}";

				element.Element.Show(element.transform.position, item.Icon, message, item.Background, null);
			}

			_routine = null;
		}

		/// <summary>
		/// Starts showing the queued messages when none is being shown (a message queued while
		/// the view was off waits for this).
		/// </summary>
		public void UpdateAsync()
		{
			if (_routine == null && _list.Count > 0 && isActiveAndEnabled)
				_routine = StartCoroutine(ShowElements());
		}

		private void OnHide()
		{
			_list.Clear();

			if (_routine != null)
			{
				StopCoroutine(_routine);
				_routine = null;
			}
		}
		
		#endregion

		#region Private methods

		private Point GetFreePoint()
		{
			foreach (var point in _pointsList)
			{
				if (point.Element.gameObject.activeSelf)
					continue;

				return point;
			}

			return null;
		}

		#endregion

		#region Supports class

		private class Element
		{
			public string Icon;
			public string Background;
			public string Message;
			public int Count;
		}
		
		
		private class Point
		{
			public int Index;
			
			public Transform transform;
			public UIConsoleElementComponent Element;
		}

		#endregion
	}
}
