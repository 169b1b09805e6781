/*
 * One sub-message row for a splash, with its icon, text and background held as strings.
 */
namespace Survival.Views.PrimitiveView.Models
{
  public struct SplashSub
  {
    public string Icon;
    public string Text;
    public string Background;

    public SplashSub(string icon, string text, string background)
    {
      Icon = icon;
      Text = text;
      Background = background;
    }
  }
}
