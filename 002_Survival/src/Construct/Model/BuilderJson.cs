/*
 * Serializable wrapper that holds a list of Section entries as one object's field.
 */
using System.Collections.Generic;
using Construct;

namespace Construct.Model
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002B9")]
    public class BuilderJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000D4A")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<Section> Sections;
    }
}
