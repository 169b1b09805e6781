/*
 * Checks ModernHealthBarView. An enemy with a Mortal in front of the main camera gets a bar above
 * it on the next frame. The bar's fill follows health over max health, and the bar hides once the
 * enemy leaves sight. The test builds a minimal Bar, Back and Line hierarchy and adds its FillLine
 * to the view's private _lines list by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using DamageSystem.ModernHealthBars;
using DefaultNamespace.Noise.Helper;
using Start;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Enemy.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class HealthBarTests
    {
        [Fact]
        public void TheEnemyInSightGetsAHealthBarOverItThatFollowsItsDamageAndGoesWithIt()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            container.Bind<DefaultNamespace.AlertsShow>().AsSingle();
            var view = container.Resolve<ModernHealthBarView>();
            var bar = new GameObject("Bar", typeof(RectTransform));
            ((RectTransform)bar.transform).sizeDelta = new Vector2(200f, 10f);
            var back = new GameObject("Back", typeof(RectTransform));
            back.transform.SetParent(bar.transform);
            // The FillLine sits under Back, which sits under the 200 by 10 Bar.
            var line = new GameObject("Line", typeof(RectTransform)).AddComponent<FillLine>();
            line.transform.SetParent(back.transform);
            ((List<FillLine>)typeof(ModernHealthBarView).GetField("_lines", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).Add(line);

            // A crab five metres ahead of the camera, in the middle of the screen.
            var crab = new GameObject("Crab");
            crab.transform.position = Camera.main.transform.position + Camera.main.transform.forward * 5f;
            crab.AddComponent<BoxCollider>();
            // The Mortal is created through the container so its injections are filled. A max of
            // 100 with health at 100 gives a full fill of 1.
            var mortal = container.InstantiateComponent<Mortal>(crab);
            mortal.Model = new EnemyModel { Uid = "crab", NameKey = "Enemy.Crab", MaxHP = 100f };
            mortal.Health = 100f;
            EngineLoop.Frame();

            Assert.True(view.IsShown);
            Assert.True(line.IsShowed(1f));
            // The bar is placed at the screen point of the crab's position raised 0.5 on y.
            Assert.Equal(Camera.main.WorldToScreenPoint(crab.transform.position + new Vector3(0f, 0.5f, 0f)), view.transform.position);

            // 40 damage leaves 60 of 100, so the fill is expected at 0.6.
            mortal.Damage(40f);
            EngineLoop.Frame();
            Assert.True(line.IsShowed(0.6f));

            // Moving the crab 5 units sideways at 5 units ahead takes it out of sight, so the bar
            // must hide.
            crab.transform.position += new Vector3(5f, 0f, 0f);
            EngineLoop.Frame();
            Assert.False(view.IsShown);
        }
    }
}
