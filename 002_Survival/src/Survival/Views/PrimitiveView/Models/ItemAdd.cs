/*
 * Data for an item splash: icon name, display name and optional sub-messages; the two-argument
 * constructor leaves Subs null.
 */
namespace Survival.Views.PrimitiveView.Models
{
  public struct ItemAdd
  {
    public string Icon;
    public string Name;
    public SplashSub[] Subs;

    public ItemAdd(string icon, string name, SplashSub[] subs)
    {
      Icon = icon;
      Name = name;
      Subs = subs;
    }

    public ItemAdd(string icon, string name)
    {
      Icon = icon;
      Name = name;
      Subs = null;
    }
  }
}
