using System.Collections.Generic;
using System.Linq;
using Things.Models;

namespace Containers.Models
{
    /// <summary>
    /// Passes the ingredients that have every one of its options (Ingredient.Options).
    /// </summary>
    public class ContainerFilterModel
    {
        private readonly List<string> _params;

        public ContainerFilterModel(List<string> options)
        {
            _params = options;
        }

        public bool CheckParams(Ingredient ingredient) => _params.All(ingredient.Is);
    }
}
