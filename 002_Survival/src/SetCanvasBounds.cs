/*
 * On Start, pulls the panel's right edge in to the safe area's right edge; width 2400 and xMax
 * 2300 give offsetMax.x -100.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetCanvasBounds : MonoBehaviour 
{
    public RectTransform panel;
    Rect lastSafeArea = new Rect(0, 0, 0, 0);

    void Start() { ApplySafeArea(Screen.safeArea); }

    void ApplySafeArea( Rect area )
    {
        panel.offsetMin = new Vector2(0, 0);
        panel.offsetMax = new Vector2(-(Screen.width - (area.xMax)), 0);
    }
}
