namespace Survival.PhotoMode
{
	/// <summary>
	/// The photo mode's texts (localization keys and the file name's place in them) and prefabs.
	/// </summary>
	public static class PathName
	{
		public const string PictureFileName = "photo_mode_saved";
		public const string FileNameError = "photo_mode_save_error";
		public const string Filename = "filename";
		public const string TwoButton = "Gui/Prefabs/Windows/PhotoMode/TwoButton";
	}
}
