/*
 * Serializable wrapper around a list of NewBuildValue entries.
 */
using System;
using System.Collections.Generic;


namespace DefaultNamespace.Data
{
    [Serializable]
    public class NewBuildList
    {
        public List<NewBuildValue> Data1;
    }
}
