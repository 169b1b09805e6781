using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acme.Gui.Signals;
using Acme.Market;
using Advertising;
using Advertising.Enums;
using DropContainers.Resource;
using Survival.Controllers;
using Survival.Windows;
using UnityEngine;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// What the modern shop asks of the ads, the drop containers and its popup signal, in the forms it calls
    /// them.
    /// </summary>
    public static class ModernShopExtensions
    {
        private class AdHooks
        {
            public Action<Result> OnResult;
            public Action<Result, Goods> Result;
            public Action<Goods, string> SomethingCount;
        }

        private static readonly ConditionalWeakTable<AdvertiseManager, AdHooks> Hooks = new ConditionalWeakTable<AdvertiseManager, AdHooks>();
        private static readonly ConditionalWeakTable<OpenSignal<YesNoPopupManager, YesNoPopupManager.Data>, YesNoPopupManager.Data> Prepared =
            new ConditionalWeakTable<OpenSignal<YesNoPopupManager, YesNoPopupManager.Data>, YesNoPopupManager.Data>();

        extension(AdvertiseManager advertise)
        {
            /// <summary>
            /// A rewarded video is ready.
            /// </summary>
            public bool IsReady => advertise.IsVideoReady();

            /// <summary>
            /// Hears each video's result; a video's result for goods; a video asked for goods from a place.
            /// </summary>
            public Action<Result> OnResult
            {
                get => Hooks.GetOrCreateValue(advertise).OnResult;
                set => Hooks.GetOrCreateValue(advertise).OnResult = value;
            }

            public Action<Result, Goods> Result
            {
                get => Hooks.GetOrCreateValue(advertise).Result;
                set => Hooks.GetOrCreateValue(advertise).Result = value;
            }

            public Action<Goods, string> SomethingCount
            {
                get => Hooks.GetOrCreateValue(advertise).SomethingCount;
                set => Hooks.GetOrCreateValue(advertise).SomethingCount = value;
            }

            /// <summary>
            /// Shows a video from the place; OnResult hears its result, which the task gives too.
            /// </summary>
            public Task<Result> ShowAwaiter(string place)
            {
                var done = new TaskCompletionSource<Result>();
                advertise.Show(place, result =>
                {
                    advertise.OnResult?.Invoke(result);
                    done.TrySetResult(result);
                });
                return done.Task;
            }

            public void Show(string place) => advertise.ShowAwaiter(place);

            public void ShowError() => Debug.Log("Advertise: no video is ready");
        }

        /// <summary>
        /// Counts the dublons a purchase gave: onAdded runs when there were any.
        /// </summary>
        public static void AddDublonCount(this AdvertiseShow advertise, Action onAdded, ItemsForAdd dublons)
        {
            if (dublons != null && dublons.Items.Count > 0)
                onAdded?.Invoke();
        }

        extension(DropContainersData data)
        {
            /// <summary>
            /// The highest chance the thing drops with from a drop container; 0 for a thing none drops.
            /// </summary>
            public float GetDropRate(string uid) => data.GetData()?.Where(c => c.Content?.DropByTypes != null)
                .SelectMany(c => c.Content.DropByTypes).SelectMany(d => d.Items).Where(e => e.Uid == uid)
                .Select(e => e.Chance).DefaultIfEmpty(0f).Max() ?? 0f;
        }

        extension(OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> signal)
        {
            /// <summary>
            /// The popup's yes (what it runs), set before Show opens the popup.
            /// </summary>
            public YesNoPopupManager.Data YesButton => Prepared.GetValue(signal, _ => new YesNoPopupManager.Data());

            public void Show() => signal.Fire(signal.YesButton);
        }
    }
}
