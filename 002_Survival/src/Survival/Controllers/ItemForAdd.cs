using System;

namespace Survival.Controllers
{
    [Serializable]
    public class ItemForAdd
    {
    }
}
