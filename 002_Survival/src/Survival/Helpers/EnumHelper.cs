using System;

namespace Survival.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// The enum value named by the text (ignoring case); the enum's first value when none is.
        /// </summary>
        public static EnumValue<T> Enum<T>(string name) where T : struct, System.Enum => new EnumValue<T>(name);

        public readonly struct EnumValue<T> where T : struct, System.Enum
        {
            private readonly string _name;

            public EnumValue(string name)
            {
                _name = name;
            }

            public T GetValue() => System.Enum.TryParse<T>(_name, true, out var value) ? value : default;
        }
    }
}
