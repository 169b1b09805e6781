/*
 * A Unity component holding one icon Image assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets {
public class UIIconAcpected : MonoBehaviour {
  [SerializeField]
  private Image _icon;

  public void Set(string value) { }
  public void Alpha(float alpha) { }
}
}
