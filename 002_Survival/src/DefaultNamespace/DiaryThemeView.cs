using UnityEngine;
using DefaultNamespace;
using Survival.Widgets.UI.Button;
using UnityEngine.UI;

namespace DefaultNamespace
{
public class DiaryThemeView : UISimpleButton
{
    [SerializeField] private Text _mainText;

    [SerializeField] private Color _ordinaryTxtColor;
    [SerializeField] private Color _selectedTxtColor;

    [SerializeField] private GameObject _selectedPoloska;
    [SerializeField] private GameObject _zacherkashka;

    [SerializeField] private GameObject _newRecords;

    /// <summary>
    /// A theme starts unselected, and _zacherkashka is hidden through SetFinished.
    /// </summary>
    private void Awake()
    {
        Select(false);
        SetFinished();
    }

    public void SetText(string txt)
    {
        _mainText.text = txt;
    }

    /// <summary>
    /// The text colour and _selectedPoloska always switch together, so the two never disagree about
    /// selection.
    /// </summary>
    public void Select(bool isSelected)
    {
        _mainText.color = isSelected ? _selectedTxtColor : _ordinaryTxtColor;
        _selectedPoloska.SetActive(isSelected);
    }

    public void SetFinished()
    {
        _zacherkashka.SetActive(false);
    }

    /// <summary>
    /// Shows the new-records badge for this theme, driven by ThemesWithNewRecords.
    /// </summary>
    public void SetThemeHasNewRecords(bool hasNew)
    {
        _newRecords.SetActive(hasNew);
    }
    

    /// <summary>
    /// The theme's name and what a tap on it does; whether it is crossed out as finished.
    /// </summary>
    public void SetThemeData(string theme, System.Action onClick)
    {
        SetText(theme);
        AddClick(onClick);
    }

    public bool IsFinished => _zacherkashka.activeSelf;

    public void Finish() => SetReadThemeText(true);

    /// <summary>
    /// The theme's icon (none here) and its text.
    /// </summary>
    public void Set(string icon, string text) => SetText(text);

    /// <summary>
    /// Crosses the theme out once all its records are read.
    /// </summary>
    public void SetReadThemeText(bool isRead) => _zacherkashka.SetActive(isRead);
}
}
