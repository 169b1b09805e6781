using System;
using UnityEngine;


namespace DefaultNamespace.Data
{
    /// <summary>
    /// Pairs saved build data with its live scene object and construction type; Object is not
    /// meaningful after reload.
    /// </summary>
    [Serializable]
    public class NewBuildFullValue
    {
        public NewBuildValue Value;
        public GameObject Object;
        public global::NewBuild.GameDesignerData.NewConstructionTypes Type;
    }
}
