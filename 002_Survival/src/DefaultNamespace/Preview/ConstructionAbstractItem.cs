namespace DefaultNamespace.Preview
{
    /// <summary>
    /// A building's item: the belt doesn't hand it to the player, it starts the search of its construction's place.
    /// </summary>
    public class ConstructionAbstractItem : Things.Models.Item
    {
        /// <summary>
        /// The building's item holding what the item holds.
        /// </summary>
        public static ConstructionAbstractItem Of(Things.Models.Item item)
        {
            var building = new ConstructionAbstractItem();
            foreach (var field in typeof(Things.Models.Item).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                field.SetValue(building, field.GetValue(item));
            return building;
        }
    }
}
