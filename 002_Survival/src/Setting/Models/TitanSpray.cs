using Things.Models;

namespace Setting.Models
{
    /// <summary>
    /// The titan spray item, shown by its own picture when bought.
    /// </summary>
    public class TitanSpray : Item
    {
    }
}
