/*
 * Wraps a string id that Unity serializes through the private _uid field. The typed Equals, both
 * Is overloads, the operators, the object Equals and GetHashCode all compare that string, so two
 * separate instances holding the same id count as equal and hash alike.
 */
using System;
using UnityEngine;

namespace Things.Models
{
    [Serializable]
    public class ConstructionUid
    {
        [SerializeField] private string _uid;

        public string Uid
        {
            get => _uid;
            set => _uid = value;
        }

        public bool Equals(ConstructionUid other)
        {
            return !ReferenceEquals(null, other) && _uid == other._uid;
        }

        public bool Is(ConstructionUid other)
        {
            return Equals(other);
        }

        public bool Is(string other)
        {
            return _uid == other;
        }

        public override string ToString()
        {
            return _uid;
        }

        public static bool operator ==(ConstructionUid a, ConstructionUid b)
        {
            // A null on the left equals only another null, so a.Equals is never reached with a
            // null receiver; a null argument on the right makes Equals return false.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(ConstructionUid a, ConstructionUid b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is ConstructionUid other && Equals(other);
        }

        public override int GetHashCode()
        {
            return _uid != null ? _uid.GetHashCode() : 0;
        }
    }
}
