namespace Survival.GlobalMap.MapView.MapComplex
{
    /// <summary>
    /// The map component picked: its index, and whether it is marked.
    /// </summary>
    public class Select
    {
        public readonly int Index;
        public readonly bool Selected;

        public Select(int index, bool selected)
        {
            Index = index;
            Selected = selected;
        }
    }
}
