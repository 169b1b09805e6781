using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace Start
{
    /// <summary>
    /// The host's part: the project context and each scene's context hold the installers of the table
    /// below. Loading a scene destroys the old scene's objects, puts each installer on the scene, runs
    /// the context (bindings, NonLazy, Initialize); the frame loop then runs Update, Tick and LateUpdate.
    /// </summary>
    public class Host
    {
        public const string Project = "ProjectContext";
        public const string FirstScene = "Splash";

        /// <summary>Context → the installers it holds, decided from what each installer binds, injects and loads.</summary>
        public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
        {
            // Kept across scenes: the services the timer and Loading inject, the timer, the splash and
            // Loading (whose Start loads "Scene"), the window framework, statistics, the game data and the local pushes' settings.
            [Project] = new[] { "Installers.ProjectInstaller", "Installers.GameInstaller", "Acme.Gui.GuiInstaller", "Installers.StatisticInstaller", "Installers.GameDataInstaller", "SubscriptionInstaller", "Installers.LocalPushSettingsInstaller" },
            [FirstScene] = new[] { "Installers.SplashInstaller", "AssetBundleLoader.Old.SplashDownloadInstaller" },
            // The map scene: MapInstaller's MapStarter opens the main screen, whose Play loads "GameScene".
            ["Scene"] = new[] { "Installers.MapSettings", "Installers.MapInstaller" },
            // The game world: the survival installers (settings, bindings, prefabs) with the feature installers whose classes the world's
            // managers and views inject (descriptions, stories, alerts, compass, health bars, location,
            // enemies, quests, inventory, interactables, music, skills, environment, free coins, building,
            // noise, skins, the holiday window, downloads, dublons, offers, the shop and rewards) and the global map's window.
            ["GameScene"] = new[] { "Installers.SurvivalSettingsInstaller", "Installers.SurvivalInstaller", "Installers.PrefabsInstaller",
                "InteractableDescription.Installer.DescriptionInstaller", "InteractableDescription.Installer.DescriptionPrefabInstaller", "Stories.Installers.StoriesInstaller",
                "DefaultNamespace.AlertsInstaller", "DefaultNamespace.Compass.CompassInstaller",
                "DamageSystem.ModernHealthBars.ModernHealthBarsInstaller", "DefaultNamespace.LocationInstaller",
                "Survival.Ai.Targets.EnemyTargetsInstaller",
                "DefaultNamespace.IndependentEnemies.IndependentEnemyInstaller",
                "DefaultNamespace.ModernQuestsSystem.ModernQuestsInstaller", "DefaultNamespace.ModernDesertTutorial.ModernDesertTutorialInstaller",
                "Things.Installers.InventoryInstaller",
                "InteractionObjects.InteractionObjectsInstaller",
                "DefaultNamespace.ModernDialogs.ModernDialogsInstaller", "Markers.HudMarkerInstaller",
                "InteractableInterface.FlyingFinger.FlyingFingerInstaller",
                "InteractableInterface.Installer.InteractableInterfaceInstaller",
                "InteractableTutorial.Installer.InteractableTutorialInstaller", "DefaultNamespace.MusicInstaller",
                "DefaultNamespace.SkillsInstaller", "DefaultNamespace.EnvironmentMobileInstaller",
                "Survival.ShowFreeCoins.ShowFreeCoinsInstaller",
                "Survival.ShowFreeCoins.ShowFreeCoinsPrefabInstaller",
                "DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.StopTimersInstaller", "FX.FxInstaller",
                "Survival.GlobalMap.MapView.MapWindowInstaller",
                "Construct.Replace.Installers.ReplaceInstaller", "DefaultNamespace.NewBuildInstaller",
                "DefaultNamespace.Noise.NoiseInstaller",
                "DefaultNamespace.SkinsInstaller",
                "DefaultNamespace.NewYear.NewYearInstaller",
                "AssetBundleLoader.DownloadInstaller",
                "Survival.Windows.Panels.StationUpgradableInstaller", "Survival.Windows.HudInstaller",
                "Dublons.DublonsInstaller", "DefaultNamespace.AdvancedShop.Offers.OffersInstaller",
                "DefaultNamespace.AdvancedShop.AdvancedShopInstaller", "DefaultNamespace.RewardsInstaller",
                "RateUs.RateUsInstaller",
                "InteractableDescription.NewDescriptions.NewDescriptionsInstaller",
                "Dialogs.Installers.DialogInstaller",
                "Survival.Activities.ActivitiesInstaller", "Survival.PhotoMode.Installers.PhotoModeInstaller",
                "DefaultNamespace.DiaryInstaller",
                "Survival.Controllers.Processes.ProcessesInstaller",
                "Boxes.BoxesInstaller",
            },
        };

        static readonly Assembly Game = Assembly.Load("Game");

        public readonly List<string> Loaded = new List<string>();
        public SceneContext Context { get; private set; }

        /// <summary>
        /// A start whose PlayerPrefs and cloud save keep their data in the folder given, loading what the
        /// last start there kept; with none they keep it in memory only. The content server is the stand-in's
        /// folder beside the build (stubs/ContentServer).
        /// </summary>
        public Host(string dataFolder = null)
        {
            PlayerPrefs.Folder = dataFolder;
            Acme.Cloud.Client.CloudStorageClient.Folder = dataFolder;
            AssetBundleLoader.ServerAddresses.GoToServer = new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, "ContentServer") + "/").AbsoluteUri;
        }

        /// <summary>Leaves as Unity does: OnApplicationPause(true), OnApplicationQuit, then the data is written.</summary>
        public void Quit() => EngineLoop.Quit();

        public void Load(string scene)
        {
            if (Loaded.Count == 0) Build(Project, ProjectContext.Instance.gameObject);
            EngineLoop.UnloadScene();
            if (!Scenes.ContainsKey(scene)) Debug.LogWarning("No scene named " + scene);
            var rig = Camera();
            var sleeping = SceneObjects(scene, rig);
            Context = Build(scene, null);
            // The player's camera box is the camera's rig, on him as he wakes (the camera is seen while the context starts).
            if (scene == "GameScene") rig.SetParent(sleeping[0].transform, false);
            foreach (var go in sleeping) go.SetActive(true);
            Loaded.Add(scene);
            SceneManager.Loaded(scene, Scenes.Keys.ToList().IndexOf(scene) - 1);
        }

        /// <summary>The scene's main camera, as every scene holds one: tagged MainCamera, with the listener and the game's sound player,
        /// under its rig (the screen's shading image, which the tutorial's take-off dims, bound by its ZenjectBinding).</summary>
        static Transform Camera()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            var rig = new GameObject("Camera Rig", typeof(UnityEngine.UI.Image));
            rig.AddComponent<ZenjectBinding>().Components = new[] { rig.AddComponent(Game.GetType("Survival.Islands.View.Shading")) };
            camera.transform.SetParent(rig.transform);
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioListener>();
            camera.AddComponent<Other.AudioPlayer>();
            return rig.transform;
        }

        /// <summary>
        /// The objects a scene holds that its installers and views look up, blank as the scenes aren't here:
        /// GameScene's player standing on the start's sand (its movement view, with the camera's rig as its camera
        /// box, the body the sticks move and the character, with its model as first child, and the target enemies aim
        /// at), bound by its ZenjectBinding, the music player with its two channels, bound so too, the sky, the
        /// decorations' root, the photo camera, the sea the rod is cast into, the ground the location is laid on, the
        /// map and background windows the survival installer finds in the hierarchy, and the item card. They wake
        /// after the context has injected them.
        /// </summary>
        static List<GameObject> SceneObjects(string scene, Transform rig)
        {
            var objects = new List<GameObject>();
            if (scene != "GameScene") return objects;
            // He stands on the sand the world lays at its start (its top at 0, the ground buildings stand on): the foot of his
            // capsule, 0.775 over him (Movement's: 1.45 high about 1.5 up), a controller's skin (0.08) over it.
            var player = new GameObject("Player") { tag = "Player" };
            player.transform.position = new Vector3(0f, -0.695f, 0f);
            player.SetActive(false);
            new GameObject("Model").AddComponent<Animator>().transform.SetParent(player.transform);
            var binding = player.AddComponent<ZenjectBinding>();
            binding.Components = new[] { "Survival.Views.Movement", "Acme.Joys.JoysPlayer", "DefaultNamespace.Player.Player" }
                .Select(type => player.AddComponent(Game.GetType(type))).ToArray();
            // The camera's rig is his camera box, at his head; the main camera in it looks down at the ground before him.
            rig.localPosition = new Vector3(0f, 2f, 0f);
            rig.GetChild(0).localEulerAngles = new Vector3(10f, 0f, 0f);
            binding.Components[0].GetType().GetField("_cameraBox", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(binding.Components[0], rig);
            foreach (var component in binding.Components) Placeholders.Fill(component);
            player.AddComponent(Game.GetType("Survival.Ai.Targets.TargetRealisations.PlayerEnemyTarget"));
            objects.Add(player);
            var music = new GameObject("MusicPlayer");
            music.SetActive(false);
            var musicPlayer = music.AddComponent(Game.GetType("Other.MusicPlayer"));
            Placeholders.Fill(musicPlayer);
            musicPlayer.GetType().GetField("_musicChannels", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(musicPlayer, new[] { music.AddComponent<AudioSource>(), music.AddComponent<AudioSource>() });
            music.AddComponent<ZenjectBinding>().Components = new[] { musicPlayer };
            objects.Add(music);
            var sky = new GameObject("SkyMasterManager");
            sky.SetActive(false);
            Placeholders.Fill(sky.AddComponent(Game.GetType("Nordarex.SKYMASTER.SkyMasterManager")));
            objects.Add(sky);
            // The root of the world's decorations, which enemies are made under.
            new GameObject("Decorations").AddComponent(Game.GetType("Survival.LocateRoot"));
            // The photo camera, turning around its center.
            var photo = new GameObject("PhotoCamera");
            photo.SetActive(false);
            photo.AddComponent<Camera>();
            new GameObject("Center").transform.SetParent(photo.transform);
            Placeholders.Fill(photo.AddComponent(Game.GetType("Survival.PhotoMode.Camera.CameraManager")));
            objects.Add(photo);
            // The HUD's item card (the description prefab's copy), hidden until a belt cell's tap shows it.
            ((Component)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Description/ItemDescription",
                Game.GetType("InteractableDescription.Views.ItemDescriptionView")))).gameObject.SetActive(false);
            // The sea behind the sand: the water's grass, holding the rod's line (FishingDrawer), cast from two metres over
            // the sea floor (on the Terrain layer) under it, and the bucket a fish caught jumps into.
            var grass = new GameObject("Grass").AddComponent(Game.GetType("Survival.Drawers.Grass")).transform;
            grass.position = new Vector3(0f, -1f, -5f);
            var line = (Component)UnityEngine.Object.Instantiate(Resources.Load("FishingDrawer", Game.GetType("Survival.Drawers.FishingDrawer")), grass);
            line.transform.localPosition = Vector3.up * 2f;
            Placeholders.Fill(line);
            var floor = new GameObject("SeaFloor") { layer = LayerMask.NameToLayer("Terrain") };
            floor.transform.SetParent(grass, false);
            floor.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
            new GameObject("Bucket").AddComponent(Game.GetType("Survival.Drawers.Bucket")).transform.position = grass.position;
            // The ground the location's scenery is laid on (its first child).
            new GameObject("Plane").transform.SetParent(new GameObject("Ground").transform);
            foreach (var type in new[] { "Installers.MapWindow", "Installers.BackgroundDrawer" })
                objects.Add(new GameObject(type).AddComponent(Game.GetType(type)).gameObject);
            return objects;
        }

        static SceneContext Build(string name, GameObject holder)
        {
            var context = (holder ?? new GameObject("SceneContext")).AddComponent<SceneContext>();
            context.ForProject = holder != null;
            // The scene's objects wake after the context has injected them, as under Zenject's SceneContext.
            var sleeping = new List<GameObject>();
            foreach (var typeName in Scenes.TryGetValue(name, out var list) ? list : new string[0])
            {
                var type = Game.GetType(typeName);
                if (type == null) { Debug.LogWarning("Installer not in the build: " + typeName); continue; }
                if (typeof(ScriptableObjectInstaller).IsAssignableFrom(type))
                {
                    // Its settings are the game's data where it ships them (data/<Type>.json).
                    var installer = (ScriptableObjectInstaller)Placeholders.Asset(type, type.Name);
                    context.ScriptableObjectInstallers.Add(installer);
                }
                else
                {
                    var go = new GameObject(type.Name);
                    go.SetActive(false);
                    sleeping.Add(go);
                    if (holder != null) go.transform.SetParent(holder.transform);
                    var installer = (MonoInstaller)go.AddComponent(type);
                    Placeholders.Fill(installer);
                    context.Installers.Add(installer);
                }
            }
            // As in Unity, an exception while a context installs is logged and the scene goes on.
            try { context.Run(); }
            catch (Exception e) { Debug.LogException(e); }
            foreach (var go in sleeping) go.SetActive(true);
            return context;
        }

        /// <summary>Runs frames, loading a scene the game asked for after the frame that asked.</summary>
        public void Run(int frames)
        {
            for (var i = 0; i < frames; i++)
            {
                EngineLoop.Frame();
                var next = SceneManager.TakeRequest();
                if (next != null) Load(next);
            }
        }
    }
}
