using System.Collections.Generic;
using DefaultNamespace.Noise;
using DefaultNamespace.Noise.Data;
using Start;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Enemies
{
    public class NoiseTests
    {
        [Fact]
        public void NoiseOutsideAHouseRaisesNoAnxiety()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var settings = container.Resolve<NoiseSettings>();
            // One step would take anxiety to its maximum if it counted.
            settings.NoiseUp = new List<NoiseUpValue> { new NoiseUpValue { Type = NoiseType.Move, Up = 10f } };
            settings.MaxAnxiety = 1f;
            settings.AnxietyIncreasePerSecond = 5f;
            var peaks = 0;
            container.Resolve<AnxietyMax>().Listen(_ => peaks++);

            container.Resolve<NoiseHappened>().Dispatch(new Vector3(1f, 0f, 2f));
            EngineLoop.Frame();

            Assert.Equal(new Vector3(1f, 0f, 2f), container.Resolve<NoiseHappened>().Location);
            Assert.Equal(0, peaks);
        }

        // Walking with the move stick makes step noises where the player walks, heard by the noise's listeners (the
        // noise manager counts them only in a house, which nothing enters).
        [Fact]
        public void WalkingMakesStepNoisesWhereThePlayerIs()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var ground = new GameObject("Ground").AddComponent<BoxCollider>();
            ground.size = new Vector3(1000f, 1f, 1000f);
            ground.transform.position = new Vector3(0f, 0.22f, 0f);
            var noise = scene.Resolve<NoiseHappened>();
            var heard = new List<NoiseType>();
            noise.Listen(heard.Add);
            var stick = Hud.HpAlertTests.Field<GameObject>(scene.Resolve<Survival.Views.UIView.UIHudControlsPanel>(), "_joystickMove");
            var player = scene.Resolve<Survival.Views.Movement>().transform;
            var start = player.position;

            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 200f) }, ExecuteEvents.dragHandler);
            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();

            Assert.Contains(NoiseType.Step, heard);
            // The last step was heard on the ground along the way walked.
            Assert.Equal(new Vector3(start.x, 0f, noise.Location.z), noise.Location);
            Assert.InRange(noise.Location.z, start.z + 0.1f, player.position.z);
        }
    }
}
