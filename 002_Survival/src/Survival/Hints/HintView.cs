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
    }

    private void SetLanguage()
    {
    }

    private void DoShowNext()
    {
    }

    private IEnumerator ShowNext()
    {
      return default(IEnumerator);
    }

    private void Save()
    {
    }

    private void Load()
    {
    }
  }
}
