using System;
using Things.Models;

namespace Survival.Interfaces
{
    /// <summary>
    /// A crafting slot: it tells its index as it is picked and shows the recipes it is filled with.
    /// </summary>
    public interface IUICraftingController
    {
        void Listen(Action<int> onSelect);

        void Unlisten();

        void Fill(IFactoryController factory);
    }
}
