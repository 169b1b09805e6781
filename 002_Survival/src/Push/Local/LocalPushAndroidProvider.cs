/*
 * Schedules and cancels Android local pushes through static native bridge calls. It keeps its
 * bookkeeping in SharedAware under keys built from the id's description followed by a slot number.
 * A description must read "activity;index". SendPush walks down from the activity slot while
 * stored ints remain and resets them, picks a slot, sends the push there and flags that slot. It
 * then records the id under an "Increment" key, cancelling any differently recorded id, and
 * cancels a higher flagged slot if the upward scan finds one. CancelPush calls native cancel and
 * resets the keys under the bare description.
 */
namespace Push.Local
{
    using System.Collections.Generic;
    using System.Linq;
    using Extentons.Bridge;
    using UnityEngine;

    public class LocalPushAndroidProvider : ILocalPush
    {
        private const int ID_COUNT = 25;


        private readonly INativeBridge _bridge;

        public void SendPush(LocalPushIDs id, string title, string message, long delay)
        {
            var ids = id.GetDescription();

            var split = ids.Split(';');

            if (split.Length < 2)
            {
                Debug.LogError("Dont parse: " + ids);
                return;
            }

            // With description "3;2", activity is 3 and index is 2; Convert.ToInt32 throws on a
            // part that is not a number.
            var activity = System.Convert.ToInt32(split[0]);
            var index = System.Convert.ToInt32(split[1]);

            if (index == ID_COUNT || index < 0)
            {
                Debug.LogError("Dont parse: " + ids);
                return;
            }

            var acti = 0;
            var activities = new List<int>();

            // Slots downward from activity that hold an int are collected and reset to -1,
            // stopping at slot 0. If slot 3 holds one and slot 2 does not, the list is [3] and
            // activity ends at 2.
            while (SharedAware.Aware.GetInt(ids + activity, -1) != -1)
            {
                if (activity == 0)
                    break;

                activities.Add(activity);

                SharedAware.Aware.SetInt(ids + activity, -1);

                activity--;
            }

            // Index 0 passes the check above, but it returns here after the slots are reset, so
            // nothing is sent.
            if (index - 1 < 0)
                return;

            if (activities.Count == 0)
                activities = new List<int> { activity };

            // Reaching slot 0 makes 0 the slot used. Otherwise slots above are scanned for a true
            // flag, up to ID_COUNT, and the first one found is kept in acti.
            if (activity == 0)
            {
                activities.Add(0);
            }
            else
            {
                var afterInfo = ids + (activity + 1).ToString();

                while (activity < ID_COUNT)
                {
                    if (SharedAware.Aware.GetBool(afterInfo, false))
                    {
                        acti = activity + 1;
                        break;
                    }

                    activity++;
                    afterInfo = ids + (activity + 1).ToString();
                }
            }

            // The push goes out on the last collected slot, with the enum name as its tag and the
            // index passed along.
            _bridge.CallStatic<string>("LocalPush_SendPush", activities.Last(), id.ToString(), title, message, delay, index);

            SharedAware.Aware.SetBool(ids + activities.Last(), true);
            var temp = SharedAware.Aware.GetInt(ids + "Increment" + id, -1);

            // A different id recorded under this key earlier is cancelled before this id replaces
            // it.
            if (temp != -1 && temp != id.ToInt())
            {
                CancelPush(temp);
            }

            SharedAware.Aware.SetInt(ids + "Increment" + id, id.ToInt());
            // After a break acti is always activity + 1, so a flagged higher slot found by the
            // scan is cancelled and unflagged.
            if (acti != activity && acti != 0)
            {
                _bridge.CallStatic<string>("LocalPush_CancelPush", acti, id.ToInt());
                SharedAware.Aware.SetBool(ids + acti, false);
            }
        }

        public void SendPush(int id, string title, string message, long delay)
        {
            SendPush((LocalPushIDs)id, title, message, delay);
        }

        public void SendRepeatPush(LocalPushIDs id, string title, string message, long startDelay, long repeatDelay)
        {
            // Sends one push per step back from the start: 300 and 100 give delays 300, 200 and
            // 100.
            while (startDelay > 0)
            {
                SendPush(id, title, message, startDelay);

                startDelay -= repeatDelay;
            }
        }

        /// <summary>
        /// Goes out at the next time the clock shows that hour (today, or tomorrow once it has
        /// passed).
        /// </summary>
        public void SendPushInHour(LocalPushIDs id, string title, string message, int hour)
        {
            // At 22:30 with hour 8, today's 08:00 has passed, so the push goes out tomorrow at
            // 08:00, 34200 seconds away; the seconds are truncated.
            var now = System.DateTime.Now;
            var at = now.Date.AddHours(hour);
            if (at <= now)
                at = at.AddDays(1);
            SendPush(id, title, message, (long)(at - now).TotalSeconds);
        }

        public void CancelPush(LocalPushIDs id)
        {
            CancelPush(id.ToInt());
        }

        public void CancelPush(int id)
        {
            var ids = id.ToEnum<LocalPushIDs>().GetDescription();

            var split = ids.Split(';');

            if (split.Length < 2)
            {
                Debug.LogError("Dont parse: " + ids);
                return;
            }

            var activity = int.Parse(split[0]);
            var index = int.Parse(split[1]);

            // Unlike SendPush, index 0 is rejected here, with a logged error.
            if (index == ID_COUNT || index == 0)
            {
                Debug.LogError("Dont parse: " + ids);
                return;
            }

            _bridge.CallStatic<string>("LocalPush_CancelPush", activity, id);
            // Both the flag and the int are reset under the bare description key.
            SharedAware.Aware.SetBool(ids, false);
            SharedAware.Aware.SetInt(ids, -1);
        }

        public void CancelAllPush()
        {
            // Each enum value goes through CancelPush, so a value with an unparsable description
            // only logs an error.
            foreach (LocalPushIDs id in System.Enum.GetValues(typeof(LocalPushIDs)))
                CancelPush(id);
        }
    }
}
