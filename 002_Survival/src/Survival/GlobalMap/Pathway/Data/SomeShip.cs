namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// A ship that owns a path; this game's path owners are the player's ways of travelling, none a ship.
    /// </summary>
    public class SomeShip
    {
    }
}
