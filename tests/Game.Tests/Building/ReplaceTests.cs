using Construct.Replace.Signals;
using DefaultNamespace;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using Start;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Building
{
    public class ReplaceTests
    {
        private readonly DiContainer _container;
        private readonly INewBuild _build;
        private readonly ReplaceSignals _signals;

        // The game scene with a chest placed under the view, the view on it; replace mode on (the HUD's replace
        // button), a click picks the chest and the panel's choice takes it up.
        public ReplaceTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _container = host.Context.Container;
            _container.Resolve<NewBuildSettings>().MaxDistanceForBuild = 100;
            _container.Resolve<NewConstructions>().Constructions.Add(new NewConstructionsValue
                { Uid = "chest", Type = NewConstructionTypes.Ordinary, Size = new Vector3(5f, 5f, 5f), nodeSize = 15f });
            Camera.main.transform.position = new Vector3(10f, 20f, 10f);
            Camera.main.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(200f, 0f, 200f);
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f);
            var preview = _container.Resolve<INewBuildPreview>();
            _build = _container.Resolve<INewBuild>();
            _signals = _container.Resolve<ReplaceSignals>();
            preview.Show("chest", false);
            _build.Build(preview.GetPreview());
            preview.Hide();
            var chest = Assert.Single(_build.GetAllBuildings()).Object;
            chest.AddComponent<BoxCollider>();
            Camera.main.transform.position = chest.transform.position + Vector3.up * 20f;

            // The HUD's replace button enters replace mode.
            Hud.HpAlertTests.Field<Survival.Widgets.UI.Button.UISimpleButton>(_container.Resolve<Survival.Views.UIView.UIHudControlsPanel>(), "_replaceButton").Button.onClick.Invoke();
            Click(true);
            Click(false);
            _signals.ChooseReplace.Invoke(true);
        }

        private static void Click(bool down)
        {
            Input.SetMouseButton(0, down);
            EngineLoop.Frame();
        }

        // The preview follows the view and the next click puts the chest there (the replacer rolls it back, then moves it).
        [Fact]
        public void ATakenUpConstructionIsMovedWhereThePreviewStandsOnTheNextClick()
        {
            var from = Camera.main.transform.position - Vector3.up * 20f;
            var preview = _container.Resolve<INewBuildPreview>();
            try
            {
                Assert.Empty(_build.GetAllBuildings());
                Camera.main.transform.position = new Vector3(40f, 20f, 40f);
                EngineLoop.Frame();
                var to = preview.GetPreview().Position;
                Click(true);

                Assert.NotEqual(from, to);
                Assert.Equal(to, Assert.Single(_build.GetAllBuildings()).Object.transform.position);
                Assert.False(ReplaceSignals.IsReplace);
                Assert.Null(preview.CurrentItemWrapper);
            }
            finally
            {
                Input.SetMouseButton(0, false);
                NewCache.AllNewBuilds.Clear();
            }
        }

        // Letting it go (the panel's choice undone) puts it back where it stood and ends replace mode.
        [Fact]
        public void ATakenUpConstructionLetGoStandsAgainWhereItStood()
        {
            var from = Camera.main.transform.position - Vector3.up * 20f;
            try
            {
                EngineLoop.Frame();
                Camera.main.transform.position = new Vector3(40f, 20f, 40f);
                _signals.ChooseReplace.Invoke(false);

                Assert.Equal(from, Assert.Single(_build.GetAllBuildings()).Object.transform.position);
                Assert.Equal(NoReplaceSignal.SIGNAL, _signals.Current);
            }
            finally
            {
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
