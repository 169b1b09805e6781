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
    /// The theme's icon (none here) and its text.
    /// </summary>
    public void Set(string icon, string text) => SetText(text);

    /// <summary>
    /// Crosses the theme out once all its records are read.
    /// </summary>
    public void SetReadThemeText(bool isRead) => _zacherkashka.SetActive(isRead);

    /// <summary>
    /// Whether the theme is finished (crossed out).
    /// </summary>
    public bool IsFinished => _zacherkashka.activeSelf;

    /// <summary>
    /// The theme's localized name and what a click on it does.
    /// </summary>
    public void SetThemeData(string theme, System.Action onClick)
    {
        SetText(Acme.Localization.Controllers.LocalizationManager.Instance.Get(theme));
        AddClick(onClick);
    }

    public void HasNewRecords(bool hasNew) => SetThemeHasNewRecords(hasNew);

    public void Finish() => SetReadThemeText(true);

    public void SetSelectState(bool isSelected) => Select(isSelected);
}
}
