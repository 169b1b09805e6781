/*
 * Runs the photo mode screen. Listen gives the view its action and home handlers and the camera
 * controller as a joystick, switches the camera to a model camera and aims CameraMovement at the
 * player model's render texture. The action button captures a picture through FileTexture. The
 * resulting sprite goes with share and save callbacks through the Photo transition, which opens
 * TwoButtonManager. Saving writes the kept texture, shows a localized notice naming the file and
 * reports success back to that window.
 */
using System.Collections.Generic;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Adrvertise;
using Survival.Player3d;
using Survival.PhotoMode.Camera;
using Survival.PhotoMode.Camera.Controllers;
using Survival.PhotoMode.Helper;
using UnityEngine;
using Zenject;

namespace Survival.PhotoMode
{
	public class PhotoModeManager : AbstractWindowManager
	{
		public class Transitions
		{
			public readonly OpenSignal<TwoButtonManager, TwoButtonManager.Data> Photo;
		}
		
		private readonly UIPhotoModeView _modeView;
		private readonly OnBack _onBack;
		private readonly CameraManager _cameraManager;
		private readonly FileTexture _fileTexture;
		private readonly LocalizationManager _localizationManager;
		private readonly Transitions _transitions;
		private readonly AnalyticsRaft _analyticsRaft;
		private readonly PauseSettings _pauseSettings;
		
		private string _filename;
		private Texture2D _photo;

		public override void Listen()
		{
			this._modeView.Listen(this.OnAction, this.OnHome, this._cameraManager.Controller as Joystick);

			this._cameraManager.OnCameraController(new ModelCamera(UnitFOV.One));
			CameraMovement.OnChangeTarget(Player3dView.TargetTexture);
		}

		public override void Show()
		{
			// The base shows the view and starts listening to it.
			base.Show();
			this._analyticsRaft.Section(enums.AnalyticsSectionName.PhotoMode);
		}

		private void OnAction() => this._fileTexture.Capture(this.PhotoReady);

		private void PhotoReady(Sprite sprite)
		{
			// Kept so that a later save writes exactly the picture shown in the two-button window.
			this._photo = sprite.texture;
			var data = new TwoButtonManager.Data
			{
				Sprite = sprite,
				OnShare = this.OnShare,
				OnSave = this.OnSave
			};

			this._transitions.Photo.Fire(data);
		}

		private bool OnSave()
		{
			// The message key doubles as the result: the success key means Save returned true. The
			// file name read just after is put into the localized text either way.
			var key = this._fileTexture.Save(this._photo) ? PathName.PictureFileName : PathName.FileNameError;
			this._filename = this._fileTexture.LastFile;

			var content = new Content();

			content.Localize(key, new Dictionary<string, object>
			{
				{
					PathName.Filename,
					this._filename
				}
			}, this._localizationManager);

			_pauseSettings.CreateNotification(content, enums.Notification.PhotoModeSave);

			// Start and Complete are logged back to back on every save, whether or not it
			// succeeded.
			_analyticsRaft.Progress(enums.AnalyticsProgressStatus.Start, enums.AnalyticsTaskName.TakePhoto,
				string.Empty);
			_analyticsRaft.Progress(enums.AnalyticsProgressStatus.Complete, enums.AnalyticsTaskName.TakePhoto,
				string.Empty);
			
			return key == PathName.PictureFileName;
		}

		private void OnShare()
		{
			StaticUtils.ShareScreenshot();
			
			_analyticsRaft.Map(enums.AnalyticsMapAction.Share, enums.AnalyticsMapResource.Photo, "");
		}
		
		private void OnHome() => this._onBack.Invoke();

		public override void Unlisten() => this._modeView.Unlisten();
	}
}
