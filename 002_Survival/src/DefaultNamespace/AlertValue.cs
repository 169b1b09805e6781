/*
 * Serializable description of one alert: its kind, priority, time, text, icon, color, permanence
 * and a click action with a string parameter; Message just returns Txt.
 */
using System;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    [Serializable]
    public class AlertValue
    {
        public string Uid;
        public AlertTypes Type;
        public int Priority;
        public float Time;
        public string Txt;
        public string Icon;
        public AlertActionClickType Action;
        public string AlertActionParameter;
        public AlertParameters.Color Color;
        public bool IsPermanent;

        public string Message => Txt;
    }
}
