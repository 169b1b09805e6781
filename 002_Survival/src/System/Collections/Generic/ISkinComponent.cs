/*
 * Applies a skin by id, told whether it is shown in preview.
 */
namespace System.Collections.Generic
{
    public interface ISkinComponent
    {
        void Set(string id, bool inPreview);
    }
}
