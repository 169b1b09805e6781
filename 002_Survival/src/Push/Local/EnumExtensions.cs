/*
 * Converts enums to their [Description] text, to int, and from int back to an enum.
 */
using System;
using System.ComponentModel;

namespace Push.Local
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The value's [Description] text, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // A flags combination gives "A, B" and an undefined value gives its number, such as
            // "5"; neither names a field, so field is null and that text is returned.
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }

        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        public static T ToEnum<T>(this int value) where T : Enum
        {
            // Any int converts, defined or not: 99 gives a T holding 99.
            return (T)Enum.ToObject(typeof(T), value);
        }
    }
}
