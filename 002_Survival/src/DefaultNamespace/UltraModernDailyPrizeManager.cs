/*
 * Daily prize manager that wraps the day counter around the length of the daily table and can
 * shift the day end after a prize is taken.
 */
using Acme.Cloud.DataService.Interfaces;
using Zenject;

namespace DefaultNamespace
{
    public class UltraModernDailyPrizeManager : BaseRewardsManager
    {
        private readonly RewardsData _rewardsData;

        public override void TakePrize()
        {
            base.TakePrize();
            
            // Only when the data asset enables it is the time manager told to set its day-end
            // offset.
            if(_rewardsData.ResetNextTimeTake) 
                TimeManager.SetOffsetDayEnd();
        }

        public override int GetActualDay()
        {
            var day = base.GetActualDay();
            var allDay = _rewardsData.DailyDataTable.Length;

            // Example: with 7 days in the table, day 8 resets the stored day to 0 and returns 0.
            // Day 7 is still returned unchanged.
            if (day > allDay)
            {
                day = _value.Day = 0;
            }

            return day;
        }

        public int GetRealDay()
        {
            // Returns the base day without the wraparound, and leaves the stored value unchanged.
            return base.GetActualDay();
        }
    }
}
