namespace Survival.Controllers
{
    public partial class ItemsForAdd
    {
        /// <summary>The group also gives the miner's backpack.</summary>
        public bool IncludeMinersBackpack;
    }
}
