/*
 * Abstract base panel for map locations. Each subclass supplies a Uid key, while the base serves a
 * marker sprite and a world position read from the serialized _prefab transform.
 */
using System;
using Acme.Gui.Abstractions;
using UnityEngine;

namespace Survival.Map
{
    public abstract class LocationView : AbstractPanel
    {
        [SerializeField] private Sprite _markerSprite;
        [SerializeField] private Transform _prefab;
        
        [SerializeField] private Animator _canvasAnimator;
            
        public abstract string Uid { get; }

        public Sprite MarkerSprite => _markerSprite;

        public Vector3 GetPosition()
        {
            return _prefab.position;
        }

        public virtual void Listen(Action action)
        {
        }

        public void SetState(bool state)
        {
        }
    }
}
