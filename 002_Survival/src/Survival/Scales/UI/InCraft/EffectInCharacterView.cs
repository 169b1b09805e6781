/*
 * Builds the rows of the character window. Base rows are the character's armor value plus the
 * damage and durability rows of each weapon in hand. These are merged with effects whose window is
 * EffectInCharacter, and the armor and damage rows are summed with the effect modifiers of the
 * same icon. Set builds the list, and the inherited Show fills the pooled views with it in order.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Scales.DataBase;

namespace Survival.Scales.UI.InCraft
{
    public class EffectInCharacterView: EffectsInCraftView
    {
        public void Set(List<string> items)
        {
            var data = CollectData(items);
            Show(data);
        }
        private List<WindowView> CollectData(List<string> items)
        {
            var data = InitData();

            // With no effects the base rows are returned as they are, armor row first.
            if (items == null || items.Count == 0)
               return data;
            
            var effectInfoViews = _effectsData.All.
                Where(item => items.Contains(item.Key))
                .Where(pair => WindowType.EffectInCharacter.Equals(pair.Value.Window));

            List<WindowView> views = new List<WindowView>();

            foreach (var item in effectInfoViews)
            {
                WindowView view = item.Value.WindowView;
                views.Add(view);
            }

            var windowViews = new List<WindowView>();

            // Adds the effect's armor modifier to the base armor row. When no effect has armor, a
            // zero row is used so the base value passes through. Example: base armor 10 and an
            // effect of 5 give 15.
            var temp = Sum(data, views.Find(x => Const.Const.ARMOR.Equals(x.Icon)) ?? new WindowView(Const.Const.ARMOR, 0, false));

            if(views.Count > 0) 
                windowViews.AddRange(views);

            // A non-zero sum replaces every effect armor row, so armor appears once.
            if(temp.GetModifier() != 0)
            {
                RemoveAll(windowViews, temp);
                windowViews.Add(temp);
            }

            var damageSum = Sum(data, views.Find(x => Const.Const.DAMAGE.Equals(x.Icon)) ?? new WindowView(Const.Const.DAMAGE, 0, false));
            // Only the first damage row of the base data is remembered here, so with several
            // weapons in hand only that one is replaced by the sum.
            var damageRow = damageSum.GetModifier() != 0 ? data.Find(x => Const.Const.DAMAGE.Equals(x.Icon)) : null;
            if(damageSum.GetModifier() != 0)
            {
                RemoveAll(windowViews, damageSum);
                windowViews.Add(damageSum);
            }
            
            // Base rows come after the effect rows and sums. Every base armor row is skipped,
            // because its value is already in the sum or is zero.
            windowViews.AddRange(data.Where(w => !Const.Const.ARMOR.Equals(w.Icon) && !ReferenceEquals(w, damageRow)));
                    
            return windowViews;
        }
        
        private List<WindowView> InitData()
        {
            var windowViews = new List<WindowView>();
            
            windowViews.Add(new WindowView(Const.Const.ARMOR, ModifierCalculate(_characteristic.GetCharacteristic(Const.Const.ARMOR).Value), false));
            // Each weapon in hand adds its own rows through the base class's CollectData(string).
            windowViews.AddRange(_weaponsData.WeaponsInHand
                .SelectMany(CollectData));

            return windowViews;
        }

        private WindowView Sum(List<WindowView> data, WindowView sumValue)
        {
            // Returns an empty WindowView when the base data has no row with the same icon.
            WindowView temp = data.Find(x=> sumValue.Icon.Equals(x.Icon));

            if(temp != null) 
                return new WindowView(temp.Icon, temp.GetModifier() + sumValue.GetModifier(), false);

            return new WindowView();
        }
        private void RemoveAll(List<WindowView> data, WindowView windowView)
        {
            data.RemoveAll(x => windowView.Icon.Equals(x.Icon));
        }

        /// <summary>
        /// The row's number of a characteristic's value.
        /// </summary>
        private static int ModifierCalculate(int value) => value;
    }
}
