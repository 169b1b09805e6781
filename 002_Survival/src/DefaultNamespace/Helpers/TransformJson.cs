/*
 * Holds one prop for JSON: the name in Pr and nine numbers kept as strings in public fields, which
 * is what JsonUtility serializes. CreateJsonFromLocation fills it through the setters, and
 * InstantiateForLocationProps reads it back through the getters.
 */
using System.Globalization;
using UnityEngine;

namespace DefaultNamespace.Helpers
{
    [System.Serializable]
    public class TransformJson
    {
        /// <summary>
        /// CreateJsonFromLocation writes the mesh name here, and PropPrefabsDataForLocations.Get
        /// matches it against prefab names.
        /// </summary>
        public string Pr;
        public string X;
        public string Y;
        public string Z;
        public string Rx;
        public string Ry;
        public string Rz;
        public string Sx;
        public string Sy;
        public string Sz;

        /// <summary>
        /// Setters format numbers with the invariant culture and getters parse them as invariant,
        /// so a round trip does not depend on the device decimal separator.
        /// </summary>
        public void SetPosition(Vector3 position)
        {
            X = position.x.ToString(CultureInfo.InvariantCulture);
            Y = position.y.ToString(CultureInfo.InvariantCulture);
            Z = position.z.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Takes Euler angles in degrees despite the parameter name; CreateJsonFromLocation passes
        /// transform.eulerAngles.
        /// </summary>
        public void SetAngle(Vector3 position)
        {
            Rx = position.x.ToString(CultureInfo.InvariantCulture);
            Ry = position.y.ToString(CultureInfo.InvariantCulture);
            Rz = position.z.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Receives the local scale, which InstantiateForLocationProps applies as localScale.
        /// </summary>
        public void SetScale(Vector3 position)
        {
            Sx = position.x.ToString(CultureInfo.InvariantCulture);
            Sy = position.y.ToString(CultureInfo.InvariantCulture);
            Sz = position.z.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// float.Parse throws when a field is null or not a number, so every field read here must
        /// have been filled.
        /// </summary>
        public Vector3 GetPosition()
        {
            return new Vector3(
                float.Parse(X, CultureInfo.InvariantCulture),
                float.Parse(Y, CultureInfo.InvariantCulture),
                float.Parse(Z, CultureInfo.InvariantCulture));
        }

        public Vector3 GetAngle()
        {
            return new Vector3(
                float.Parse(Rx, CultureInfo.InvariantCulture),
                float.Parse(Ry, CultureInfo.InvariantCulture),
                float.Parse(Rz, CultureInfo.InvariantCulture));
        }

        public Vector3 GetScale()
        {
            return new Vector3(
                float.Parse(Sx, CultureInfo.InvariantCulture),
                float.Parse(Sy, CultureInfo.InvariantCulture),
                float.Parse(Sz, CultureInfo.InvariantCulture));
        }
    }
}
