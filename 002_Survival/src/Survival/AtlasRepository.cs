using System.Collections.Generic;
using UnityEngine;

namespace Survival
{
    /// <summary>
    /// An item's name as the icon atlases look it up.
    /// </summary>
    public struct LoaderModel
    {
        public string Uid;
        public string Name;
    }

    /// <summary>
    /// The items' icons with the material a worn item paints its cloth with
    /// (Resources/ItemAtlas/&lt;uid&gt;), loaded once each.
    /// </summary>
    public class AtlasRepository
    {
        public class Icon
        {
            public Sprite sprite;
            public Material material;
        }

        public static AtlasRepository Cache { get; } = new AtlasRepository();

        private readonly Dictionary<string, Icon> _icons = new Dictionary<string, Icon>();

        public Icon LoadIcon(LoaderModel model)
        {
            if (!_icons.TryGetValue(model.Uid, out var icon))
                _icons[model.Uid] = icon = new Icon
                {
                    sprite = Resources.Load<Sprite>("ItemAtlas/" + model.Uid),
                    material = Resources.Load<Material>("ItemAtlas/" + model.Uid)
                };
            return icon;
        }
    }
}
