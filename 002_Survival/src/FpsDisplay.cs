/*
 * Keeps its object alive across scene loads and draws its Canvas as a screen overlay above other
 * canvases. Each OnGUI call rebuilds a small magenta text style and a 30 by 25 rectangle near the
 * bottom-left corner, then clears the style again.
 */
using Survival.Scales.Interfaces;
using UnityEngine;
using Zenject;

public class FpsDisplay : MonoBehaviour
{
    [SerializeField]
    private Texture2D _backgroung;
    private readonly float _interval = 0.5f;
    private float _startTime;
    private float _dt;
    private int _flameCnt;
    private int _fps;
    private Rect _rect;
    private GUIStyle _style;

    [Inject]
    private readonly ICharacteristicManager _characteristicsManager;

    private void LateUpdate()
    {
    }

    private void Start()
    {
        Object.DontDestroyOnLoad(base.gameObject);
        // The Canvas is fetched with GetComponent, so the object must carry one or these lines
        // throw.
        base.gameObject.GetComponent<Canvas>().sortingOrder = 25000;
        base.gameObject.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
    }

    private void OnGUI()
    {
        this._style = new GUIStyle
        {
            fontSize = 10,
            alignment = TextAnchor.MiddleCenter,
            normal = 
            {
                textColor = Color.magenta
            }
        };
        // The rectangle starts 30 pixels above the bottom edge, e.g. y = 1050 on a 1080-pixel-high
        // screen.
        this._rect = new Rect(0, Screen.height - 30, 30, 25);
        this._style.alignment = TextAnchor.UpperLeft;
        this._style = null;
    }
}
