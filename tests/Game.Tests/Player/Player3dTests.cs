/*
 * Builds by hand what the player's 3D view works with: an animator, a camera under the view, a
 * body renderer and a five-bone left arm under the private model object, and a hidden shirt
 * marker. Putting a shirt in the chest cell shows the marker and clearing the cell hides it, each
 * checked after one frame. A touchpad drag, once the manager listens to it, turns the view about
 * y.
 */
using System.Reflection;
using Survival.Drag.PlayerBackpacks;
using Survival.Player3d;
using Things.Enums;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class Player3dTests
    {
        [Fact]
        public void ThePlayersModelWearsTheClothTheEquipmentHoldsAndTurnsWithTheTouchpad()
        {
            // A new player's equipment has a cell for each part of the body the model wears.
            var container = Hud.HudControlsTests.SceneWithActionButtons();
            var equipment = container.Resolve<PlayerBackpacksManager>().Equipment;
            Assert.Equal(4, equipment.Cells.Length);

            // The model: its animator and camera, its body (and arm, where the glove goes) and a
            // shirt's marker, hidden.
            var view = container.Resolve<Player3dView>();
            view.gameObject.AddComponent<Animator>();
            // The model is the view's private "_player" object; the body, arm and marker go under
            // it.
            var model = (GameObject)typeof(Player3dView).GetField("_player", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            new GameObject("Camera").AddComponent<Camera>().transform.SetParent(view.transform);
            var body = new GameObject("mouse1body").AddComponent<SkinnedMeshRenderer>();
            // The body gets its own material built from the Standard shader.
            body.material = new Material(Shader.Find("Standard"));
            body.transform.SetParent(model.transform);
            var arm = model.transform;
            // Each bone is made a child of the one before, so "Arm_L" ends five levels under the
            // model.
            foreach (var bone in new[] { "LowerArm_L", "UpperArm_L", "Shoulder_L", "Collar_L", "Arm_L" })
            {
                var next = new GameObject(bone).transform;
                next.SetParent(arm);
                arm = next;
            }
            var shirt = new GameObject("shirt_marker").AddComponent<ClothMarker>();
            shirt.Uid = "shirt";
            shirt.ClothType = ThingClass.Clothes;
            shirt.transform.SetParent(model.transform);
            // Hidden at the start, so the later check can only pass if the equipment shows it.
            shirt.gameObject.SetActive(false);
            // One frame runs before the first change, as one runs after each change below.
            EngineLoop.Frame();

            // The chest cell is found by ClothType.Chest's number; the shirt comes from
            // Items.Instance.
            equipment.Cells[(int)ClothType.Chest].Put(Items.Instance.Get("shirt"));
            EngineLoop.Frame();
            Assert.True(shirt.gameObject.activeSelf);

            equipment.Cells[(int)ClothType.Chest].Clear();
            EngineLoop.Frame();
            Assert.False(shirt.gameObject.activeSelf);

            var touchpad = new GameObject("Touchpad").AddComponent<Survival.Widgets.UI.Controll.UITouchpad>();
            container.Resolve<Player3dManager>().Listen(touchpad);
            touchpad.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { delta = new Vector2(12f, 0f) });
            // A 12-pixel drag along x must turn the view by about 10 degrees on y, within 9.5 to
            // 10.5.
            Assert.InRange(view.transform.localEulerAngles.y, 9.5f, 10.5f);
        }
    }
}
