using UnityEngine.UI;

namespace Survival.Views.PrimitiveView
{
  public partial class SplashView
  {
    /// <summary>
    /// Puts the sprite of the given name (the item data's icon name) on the image.
    /// </summary>
    private void SetImage(Image image, string sprite)
    {
      image.sprite = Json.GetSprite(sprite);
    }
  }
}
