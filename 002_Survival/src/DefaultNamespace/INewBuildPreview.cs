using DefaultNamespace.Data;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Placement preview that is shown, rotated, validated and read back as a NewBuildValue.
    /// </summary>
    public interface INewBuildPreview
    {
        void SetConstructionSource(IConstructionSource source);

        /// <summary>
        /// The alwaysWrong flag is passed in together with the uid when the preview is shown.
        /// </summary>
        void Show(string uid, bool alwaysWrong);

        void SetSkin(string skin);

        void Hide();

        void Rotate();

        void SetAltCorrection(float correction);

        bool IsPreviewRight();

        NewBuildValue GetPreview();

        /// <summary>
        /// Tick is exposed so the caller drives the preview updates.
        /// </summary>
        void Tick();

        /// <summary>
        /// The preview object's transform.
        /// </summary>
        UnityEngine.Transform Preview { get; }

        /// <summary>
        /// The placed building being moved, while the preview stands for it; putting it back where it
        /// stood; turning the preview to its rotation; the preview of the item, following the turn.
        /// </summary>
        BuildingItemWrapper CurrentItemWrapper { get; set; }

        void RollBack();

        void TransformInstantiatedObject();

        INewBuildPreview ItemPreview { get; }

        void UpdateRotation();
    }
}
