using Acme.Cloud.DataService.Interfaces;
using Acme.Localization.Controllers;
using Acme.Localization.Interfaces;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Hints
{
  public class HintView : MonoBehaviour
  {
    [SerializeField]
    private GameObject _hintPanel;

    [SerializeField]
    private Text _hint;

    [SerializeField]
    private bool _isRandom;

    /// <summary>
    /// Zenject fills these fields after construction. They stay null until injection has run.
    /// </summary>
    [Inject]
    private IDataService _dataService;

    [Inject]
    private LocalizationManager _localization;

    [Inject]
    private ILocalizationLanguage _language;

    /// <summary>
    /// The Hints asset comes from the container, not from a serialized reference.
    /// </summary>
    [Inject]
    private Hints _hints;

    /// <summary>
    /// Defined once so every use in this class reads the same string.
    /// </summary>
    private const string HINT_SHOW = "hint.show";

    /// <summary>
    /// Not serialized, so it keeps no value set in the inspector.
    /// </summary>
    private int _index;

    private void Awake()
    {
      Load();
      DoShowNext();
    }

    /// <summary>
    /// Shows the current hint in the language the texts are in now; with no hint the panel hides.
    /// </summary>
    private void SetLanguage()
    {
      var hint = _isRandom ? _hints.GetRandom() : _hints.Get(_index);
      _hintPanel.SetActive(hint != null);
      if (hint != null)
        _hint.text = _localization.GetText(hint);
    }

    private void DoShowNext()
    {
      StartCoroutine(ShowNext());
    }

    /// <summary>
    /// Once the texts are loaded (the next frame), shows the hint this start has and moves the
    /// saved place on, so the next start shows the next hint.
    /// </summary>
    private IEnumerator ShowNext()
    {
      yield return null;
      SetLanguage();
      _index++;
      Save();
    }

    private void Save()
    {
      _dataService.SetValue(HINT_SHOW, _index);
    }

    private void Load()
    {
      _index = _dataService.Get(HINT_SHOW, 0);
    }
  }
}
