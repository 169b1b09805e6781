/*
 * Shows one of two child objects depending on the local Y rotation. The rotated object is used at
 * an angle listed in the table, and the ordinary one otherwise. The choice is made on Awake and
 * again each time Apply runs after a build.
 */
using System;
using DefaultNamespace.Preview.Changers;
using UnityEngine;

namespace DefaultNamespace
{
	public class ChangeGameobjectByAngle : MonoBehaviour, DefaultNamespace.Preview.Changers.IConstructionChangerAfterBuild
	{
		private readonly float[] _anglesForChange = {-90, 90, 270, -270};
		[SerializeField] private GameObject _ordinary;
		[SerializeField] private GameObject _rotated;
		
		private void Awake()
		{
			Change();
		}

		public void Change()
		{
			var euler = transform.localEulerAngles;
			euler.x = euler.x < 0 ? euler.x + 360 : euler.x;
			euler.y = euler.y < 0 ? euler.y + 360 : euler.y;
   			euler.z = euler.z < 0 ? euler.z + 360 : euler.z;
			
			// Array.IndexOf compares floats exactly, so a Y of 90.0001 does not match and keeps
			// the ordinary object.
			var index = Array.IndexOf(_anglesForChange, euler.y);
			
			if (index == -1)
			{
				Check(true, false);
				return;
			}

			unchecked
			{
				Check(false, true);	
			}
		}

		public void Apply()
		{
			Change();
		}
		
		private void Check(bool ordinaryEnabled, bool rotatedEnabled)
		{
			_ordinary.SetActive(ordinaryEnabled);
			_rotated.SetActive(rotatedEnabled);
		}

		private bool IsAngleForChange()
		{
			return false;
		}
	}
}
