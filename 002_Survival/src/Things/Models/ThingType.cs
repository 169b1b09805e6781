using System;

namespace Things.Models
{
    /// <summary>
    /// The uid of a kind of thing (an item, a station, a construction). Two thing types are the
    /// same when their uids are; a uid string converts to and from it.
    /// </summary>
    [Serializable]
    public partial struct ThingType : IEquatable<ThingType>
    {
        public string Value;

        public ThingType(string value)
        {
            Value = value;
        }

        public static implicit operator ThingType(string value) => new ThingType(value);

        public static implicit operator string(ThingType thing) => thing.Value;

        public static bool operator ==(ThingType a, ThingType b) => a.Equals(b);

        public static bool operator !=(ThingType a, ThingType b) => !a.Equals(b);

        public bool Equals(ThingType other) => string.Equals(Value ?? "", other.Value ?? "");

        public override bool Equals(object obj) => obj is ThingType other && Equals(other);

        public override int GetHashCode() => (Value ?? "").GetHashCode();

        public override string ToString() => Value ?? "";
    }
}
