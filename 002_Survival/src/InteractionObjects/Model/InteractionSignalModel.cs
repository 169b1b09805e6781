using UnityEngine;

namespace InteractionObjects.Model
{
    /// <summary>
    /// What an interaction point tells: its uid, what happened and where its marker stands.
    /// </summary>
    public class InteractionSignalModel
    {
        public readonly string Uid;
        public readonly InteractionAction Action;
        public readonly Transform MarkerPosition;

        public InteractionSignalModel(string uid, InteractionAction action, Transform markerPosition)
        {
            Uid = uid;
            Action = action;
            MarkerPosition = markerPosition;
        }
    }
}
