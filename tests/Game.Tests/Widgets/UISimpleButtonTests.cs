/*
 * Clicks a button three times, unblocked, blocked, and after its subscription is disposed, and
 * expects the listener to count only the first click.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;

namespace Game.Tests.Widgets
{
    public class UISimpleButtonTests
    {
        [Fact]
        public void AClickRunsTheListenerUnlessTheButtonIsBlocked()
        {
            var button = new GameObject("button").AddComponent<UISimpleButton>();
            var clicks = 0;
            var subscription = button.OnClick(() => clicks++);

            // The handler is called with null event data, as the test calls it directly.
            button.OnPointerClick(null);
            button.SetBlocked(true);
            button.OnPointerClick(null);
            button.SetBlocked(false);
            // Disposing the handle that OnClick returned removes the listener, so this last click
            // is not counted even though the button is unblocked.
            subscription.Dispose();
            button.OnPointerClick(null);

            Assert.Equal(1, clicks);
        }
    }
}
