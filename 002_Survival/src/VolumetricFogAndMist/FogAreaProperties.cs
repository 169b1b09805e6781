/*
 * Option sets for fog areas: shape, sorting order, follow mode and depth scope.
 */
namespace VolumetricFogAndMist
{
    public enum FOG_AREA_TOPOLOGY
    {
        /// <summary>
        /// Shapes are single bits, 1 and 2, so a zero field matches neither.
        /// </summary>
        Sphere = 1 << 0,

        Box = 1 << 1
    }

    public enum FOG_AREA_SORTING_MODE
    {
        DistanceToCamera,

        Altitude,

        Fixed
    }

    public enum FOG_AREA_FOLLOW_MODE
    {
        FullXYZ,

        RestrictToXZPlane
    }

    public enum COMPUTE_DEPTH_SCOPE
    {
        OnlyTreeBillboards,

        EverythingInLayer,

        TreeBillboardsAndTransparentObjects
    }
}
