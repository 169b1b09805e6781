/*
 * Component holding prefab properties, a rigidbody, a destroy time and a pause flag.
 */
using UnityEngine;
using Zenject;

public class EnvironmentMobilePrefabPropertyHandler : MonoBehaviour
{
	// Fields
	private EnvironmentMobilePrefabProperties _properties;
	private Rigidbody _rigidbody;
	/// <summary>
	/// Zenject fills this and the pause settings below on injection; protected, so subclasses can
	/// read it.
	/// </summary>
	[Inject]
	protected EnvironmentMobile.IGetPosition _position;
	[Inject]
	private Acme.Gui.Signals.PauseSettings _pauseSettings;
	private float _destroyTime;
	private bool _isPause;
}
