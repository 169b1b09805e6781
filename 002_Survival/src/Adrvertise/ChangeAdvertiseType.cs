using Advertising.Enums;

namespace Adrvertise
{
    /// <summary>
    /// The kind of advert the next show is for.
    /// </summary>
    public class ChangeAdvertiseType
    {
        public readonly AdvertiseType Type;

        public ChangeAdvertiseType(AdvertiseType type)
        {
            Type = type;
        }
    }
}
