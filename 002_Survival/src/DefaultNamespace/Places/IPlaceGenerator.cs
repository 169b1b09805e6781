using System;

namespace DefaultNamespace.Places
{
    /// <summary>
    /// Generates locations, regenerates them by tile, saves them, and reports when loading is done.
    /// </summary>
    public interface IPlaceGenerator
    {
        public void FirstGeneration();
        public void Regeneration(int currentTile);
        public void Save();
        public void ListenOnEndLoadGeneration(Action onEnd);
        /// <summary>
        /// Pass the same delegate that was given to ListenOnEndLoadGeneration.
        /// </summary>
        public void UnListen(Action oneEnd);
        public void DestroyAll();
        public void EndGenerationInvoke();
        /// <summary>
        /// True once the generation has ended (EndGenerationInvoke).
        /// </summary>
        public bool IsEnd { get; }
        /// <summary>
        /// A building was placed (OnBuild) or the building turned (Reset).
        /// </summary>
        public void OnBuild();
        public void Reset();
    }
}
