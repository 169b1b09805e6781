/*
 * A Zenject installer with a serialized ScriptableLoader field; its InstallBindings registers
 * nothing.
 */
using UnityEngine;
using Zenject;

namespace ResourcesController
{
    public class ResourceInstaller : MonoInstaller
    {
        [SerializeField] private ScriptableLoader _scriptableLoader;

        public override void InstallBindings()
        {
        }
    }
}
