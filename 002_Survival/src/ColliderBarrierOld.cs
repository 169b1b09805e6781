/*
 * Destroys its own game object as soon as it starts, unless Initializor.IsEvenInitialized is set,
 * in which case the object stays.
 */
using Zenject;
using System;
using Object = UnityEngine.Object;
using Construct.Replace.Signals;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Statistics;
using UnityEngine;
using Survival.Signals;

public class ColliderBarrierOld : MonoBehaviour
{
    private void Start()
    {
        if (Initializor.IsEvenInitialized)
            return;

        Destroy(gameObject);
    }
}
