using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;
using Object = UnityEngine.Object;

namespace Start
{
    /// <summary>
    /// The host's part: each scene's context holds the installers of the table below; loading a scene
    /// destroys the old scene's objects, puts each installer on the scene, runs the context (bindings,
    /// NonLazy, Initialize), and the frame loop then runs Update, Tick and LateUpdate.
    /// </summary>
    public class Host
    {
        public const string FirstScene = "Splash";

        /// <summary>Scene name → the installers its context holds (decided from what each installer binds and loads).</summary>
        public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
        {
            // Splash: Loading (bound by GameInstaller) loads "Scene" from its Start.
            [FirstScene] = new[] { "Installers.SplashInstaller", "Installers.GameInstaller" },
            // The map scene: MapStarter opens the main screen, whose Play loads "GameScene".
            ["Scene"] = new[] { "Installers.MapInstaller" },
            ["GameScene"] = new[] { "Installers.SurvivalInstaller", "Installers.SurvivalSettingsInstaller" },
        };

        static readonly Assembly Game = Assembly.Load("Game");

        public readonly List<string> Loaded = new List<string>();
        public SceneContext Context { get; private set; }

        public void Load(string scene)
        {
            EngineLoop.UnloadScene();
            var names = Scenes.TryGetValue(scene, out var list) ? list : new string[0];
            if (list == null) Debug.LogWarning("No scene named " + scene);
            var context = new GameObject("SceneContext").AddComponent<SceneContext>();
            foreach (var name in names)
            {
                var type = Game.GetType(name);
                if (type == null) { Debug.LogWarning("Installer not in the build: " + name); continue; }
                if (typeof(ScriptableObjectInstaller).IsAssignableFrom(type))
                {
                    var installer = (ScriptableObjectInstaller)ScriptableObject.CreateInstance(type);
                    Placeholders.Fill(installer);
                    context.ScriptableObjectInstallers.Add(installer);
                }
                else
                {
                    var installer = (MonoInstaller)new GameObject(type.Name).AddComponent(type);
                    Placeholders.Fill(installer);
                    context.Installers.Add(installer);
                }
            }
            Context = context;
            context.Run();
            Loaded.Add(scene);
            SceneManager.Loaded(scene, Scenes.Keys.ToList().IndexOf(scene));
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
