/*
 * Keeps the player's volume, sensitivity, language, graphics, FPS-counter and vibration choices in
 * one serializable InnerSettings object and stores it as JSON under the "settings" key. Each
 * property setter updates that object and saves at once; the volume and sensitivity setters also
 * hand the value to the mixer or the joystick player through Invoker. After injection, Init sets
 * defaults, and Load swaps in the saved copy and mirrors some values into the SettingsContainer
 * resource. Changing Graphics copies a preset into RenderSettings on the next fixed update.
 */
using System;
using System.Collections;
using Acme.Cloud.DataService.Interfaces;
using Acme.Joys;
using Acme.Localization.Enums;
using Acme.Localization.Interfaces;
using Other;
using Setting.ScriptableObject;
using UnityEngine;

namespace Setting.Models
{
    public class GameSettings
    {
        /// <summary>
        /// Written and read with JsonUtility; Language and Graphics are plain ints that the
        /// properties cast to and from their enums.
        /// </summary>
        [Serializable]
        public class InnerSettings
        {
            public float Volume;
            public float Sensitivity;
            public bool Vibration;
            public bool CellShader;
            public bool FpsOn;
            public int Language;
            public float Volume2;
            public int Graphics;
        }

        private readonly IDataService _data;
        private readonly RaftAudioMixer _mixer;
        private readonly JoysPlayer _joys;
        private readonly ILocalizationLanguage _localization;
        private readonly GraphicsSetting _graphicsSetting;
        private InnerSettings _settings;
        private GameObject _fpsCounter;

        public float Volume1
        {
            get => _settings.Volume;
            set
            {
                // The mixer call is queued with Invoker.WaitWhile on _mixer == null; storing and
                // saving the value do not wait for it.
                Invoker.Instance.WaitWhile(() => _mixer == null, _ => _mixer.SetMusicVolume(value));
                _settings.Volume = value;
                Save();
            }
        }

        public float Volume2
        {
            get => _settings.Volume2;
            set
            {
                Invoker.Instance.WaitWhile(() => _mixer == null, _ => _mixer.SetSoundsVolume(value));
                _settings.Volume2 = value;
                Save();
            }
        }


        public int Graphics
        {
            get => _settings.Graphics;
            set
            {
                _settings.Graphics = value;
                Save();
                // Saved before SetGraphics, whose coroutine reads Graphics back after one fixed
                // update.
                SetGraphics();
            }
        }

        public float Sensitivity
        {
            get => _settings.Sensitivity;
            set
            {
                Invoker.Instance.WaitWhile(() => _joys == null, _ => _joys.SetSensitivity(value));
                _settings.Sensitivity = value;
                Save();
            }
        }

        public Language Language
        {
            get => (Language) _settings.Language;
            set
            {
                _settings.Language = (int) value;
                Save();
            }
        }

        /// <summary>
        /// Read-only; HandleVibration is the only member that changes it.
        /// </summary>
        public bool Vibration => _settings.Vibration;

        public bool Fps
        {
            get => _settings.FpsOn;
            set
            {
                _settings.FpsOn = value;
                Save();
            }
        }

        /// <summary>
        /// Without a settings object it only logs the error and a stack trace; nothing is written.
        /// </summary>
        public void Save()
        {
            if (_settings == null)
            {
                Debug.LogError("GameSettings on save : _setting is null");
                Debug.LogError($"stackTrace : {new System.Diagnostics.StackTrace(true)}");
                return;
            }

            var serialized = JsonUtility.ToJson(_settings);
            _data.SaveObject("settings", serialized);
        }

        /// <summary>
        /// The settings start full volume and sensitivity, with vibration, and take the saved ones (the lost
        /// constructor's part).
        /// </summary>
        [Zenject.Inject]
        private void Init()
        {
            _settings = new InnerSettings { Volume = 1, Volume2 = 1, Sensitivity = 1, Vibration = true };
            Load();
        }

        /// <summary>
        /// Logs and returns when the data service or the settings object is missing; with no saved
        /// key, Init's defaults stay.
        /// </summary>
        private void Load()
        {
            if (_data == null)
            {
                Debug.LogError("GameSettings _data is null");
                Debug.LogError($"stackTrace : {new System.Diagnostics.StackTrace(true)}");
                return;
            }

            if (_settings == null)
            {
                Debug.LogError("GameSettings _setting is null");
                Debug.LogError($"stackTrace : {new System.Diagnostics.StackTrace(true)}");
                return;
            }

            if (_data.HasKey("settings"))
            {
                var serialized = _data.GetObject("settings", _settings.FpsOn.ToString());
                // FromJson builds a new object, so Init's defaults are dropped entirely: fields
                // missing from the saved JSON end up 0 or false, not 1 or true.
                var innerSettings = JsonUtility.FromJson<InnerSettings>(serialized);
                _settings = innerSettings;
                Save();

                // Copies sensitivity, language and both volumes onto the gameSettings of the
                // SettingsContainer resource, then releases that asset with UnloadAsset.
                var settingsContainer = Resources.Load<SettingsContainer>("SettingsContainer");
                settingsContainer.gameSettings.Sensitivity = Sensitivity;
                settingsContainer.gameSettings.Language = Language;
                settingsContainer.gameSettings.Volume1 = Volume1;
                settingsContainer.gameSettings.Volume2 = Volume2;
                Resources.UnloadAsset(settingsContainer);
            }
        }

        /// <summary>
        /// The preset is looked up by the current Graphics number after waiting one fixed update,
        /// and every listed RenderSettings field is overwritten from it.
        /// </summary>
        private void SetGraphics()
        {
            Invoker.Instance.StartCoroutine(met());

            IEnumerator met()
            {
                yield return new WaitForFixedUpdate();
                var set = _graphicsSetting.GetSetting(Graphics);
                RenderSettings.ambientIntensity = set.ambientIntensity;
                RenderSettings.ambientLight = set.ambientLight;
                RenderSettings.ambientMode = set.ambientMode;
                RenderSettings.ambientSkyColor = set.ambientSkyColor;
                RenderSettings.ambientEquatorColor = set.ambientEquatorColor;
                RenderSettings.ambientGroundColor = set.ambientGroundColor;
                RenderSettings.ambientProbe = set.ambientProbe;
                RenderSettings.defaultReflectionMode = set.defaultReflectionMode;
                RenderSettings.defaultReflectionResolution = set.defaultReflectionResolution;
                RenderSettings.customReflection = set.customReflection;
                RenderSettings.flareFadeSpeed = set.flareFadeSpeed;
                RenderSettings.flareStrength = set.flareStrength;
                RenderSettings.fog = set.fog;
                RenderSettings.fogColor = set.fogColor;
                RenderSettings.fogMode = set.fogMode;
                RenderSettings.fogDensity = set.fogDensity;
                RenderSettings.fogStartDistance = set.fogStartDistance;
                RenderSettings.fogEndDistance = set.fogEndDistance;
                RenderSettings.haloStrength = set.haloStrength;
                RenderSettings.reflectionIntensity = set.reflectionIntensity;
                RenderSettings.reflectionBounces = set.reflectionBounces;
                RenderSettings.skybox = set.skybox;
                RenderSettings.subtractiveShadowColor = set.subtractiveShadowColor;
                RenderSettings.sun = set.sun;
            }
        }

        public void NextLanguage()
        {
            // A two-way toggle: Ru becomes En and any other language becomes Ru.
            Language = Language == Language.Ru ? Language.En : Language.Ru;
            _localization.SetLanguage(Language);
        }

        public void PrevLanguage()
        {
            // Wraps backward over two languages: Ru at index 0 goes to the last entry, En, and En
            // goes back to Ru.
            var allLanguages = new[] {Language.Ru, Language.En};
            var langIndex = Array.IndexOf(allLanguages, Language);

            if (langIndex == 0)
            {
                var lastElementIndex = allLanguages.Length;
                Language = allLanguages[lastElementIndex - 1];
            }
            else
            {
                Language = allLanguages[langIndex - 1];
            }

            _localization.SetLanguage(Language);
        }

        /// <summary>
        /// Flips the flag, saves, shows or hides the counter, and returns the new state.
        /// </summary>
        public bool ChangeFps()
        {
            _settings.FpsOn = !_settings.FpsOn;
            Save();
            SetFps();
            return _settings.FpsOn;
        }

        private void SetFps()
        {
            // The counter is instantiated once and reused on later toggles; it gets the current
            // state.
            if (_fpsCounter == null)
            {
                var go = Resources.Load<GameObject>("FpsCounter");
                _fpsCounter = UnityEngine.Object.Instantiate(go);
            }
            _fpsCounter.SetActive(_settings.FpsOn);
        }

        public void HandleVibration()
        {
            _settings.Vibration = !_settings.Vibration;
            Save();
        }

        /// <summary>
        /// Low, Medium and High are 0, 1 and 2, the numbers GraphicsQuality casts to and from
        /// Graphics.
        /// </summary>
        public enum GraphicType
        {
            Low,
            Medium,
            High
        }

        /// <summary>
        /// The graphics level (the stored Graphics number).
        /// </summary>
        public GraphicType GraphicsQuality
        {
            get => (GraphicType) Graphics;
            set => Graphics = (int) value;
        }

        /// <summary>
        /// Music on: its volume up; off: silent.
        /// </summary>
        public bool Music
        {
            // Any volume above 0 counts as on; switching on sets full volume 1 rather than an
            // earlier level.
            get => Volume1 > 0;
            set => Volume1 = value ? 1f : 0f;
        }

        /// <summary>
        /// Sounds on: their volume up; off: silent.
        /// </summary>
        public bool Sound
        {
            get => Volume2 > 0;
            set => Volume2 = value ? 1f : 0f;
        }

        /// <summary>
        /// Fixed texts of the game's windows.
        /// </summary>
        public static class TEXTS
        {
            /// <summary>
            /// The button that ends a dialog.
            /// </summary>
            public const string LETS_REDUCTION = "Let's go!";
        }

        /// <summary>
        /// How fast a shaking hit's vibration grows each second: none while vibration is off.
        /// </summary>
        public float VibrationStep => _settings.Vibration ? 1f : 0f;

        /// <summary>
        /// Sounds are heard.
        /// </summary>
        public bool IsSoundOn => Sound;

        /// <summary>
        /// Field-injected container from which Get&lt;T&gt; resolves.
        /// </summary>
        [Zenject.Inject] private Zenject.DiContainer _container;

        /// <summary>
        /// The game's settings of that type (the asset the scene binds).
        /// </summary>
        public T Get<T>() => _container.Resolve<T>();

        /// <summary>
        /// While on, a held action button repeats its activity and only the finger that pressed it releases it.
        /// </summary>
        public bool AutoReload;
    }
}
