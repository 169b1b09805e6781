using UnityEngine.UI;

namespace Survival.Views.PrimitiveView
{
  public partial class SubMessage
  {
    /// <summary>
    /// Puts the sprite of the given name (the sub-message's icon name) on the image.
    /// </summary>
    private void SetImage(Image image, string sprite)
    {
      image.sprite = Json.GetSprite(sprite);
    }

    /// <summary>
    /// Puts the background sprite of the given name behind the sub-message.
    /// </summary>
    private void SetBackground(Image image, string background)
    {
      image.sprite = Json.GetSprite(background);
    }
  }
}
