/*
 * Holds one icon view and a flag marking whether it is in use.
 */
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconViews;


namespace DefaultNamespace.Compass.Panel
{
    public class CompassIcon
    {
        public AbstractCompassIconView View;
        public bool IsUse;
    }
}
