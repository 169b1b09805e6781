/*
 * Serializable group of TransformJson entries, tagged with a side and a Z shift.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.Places.NewPlaces.Data;


namespace DefaultNamespace.Helpers
{
    [Serializable]
    public class ListTransformJson
    {
        public float ShiftZ;
        public SideType Side;
        public List<TransformJson> list;
        
    }
}
