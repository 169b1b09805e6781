/*
 * Pools quest row instances under this transform. Get hides every row, instantiates any missing
 * ones through the injected container, then shows and returns the first requested number. Rows are
 * never destroyed, so surplus rows stay hidden.
 */
using System.Collections.Generic;
using DefaultNamespace.QuestPanel.SubPanels;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.Quests {
  public class DesertQuestInLineCreator : MonoBehaviour {
    [SerializeField] private DesertQuestInLine _prefab;
    private readonly List<DesertQuestInLine> _created = new List<DesertQuestInLine>();
    [Inject] private DiContainer _di;

    public List<DesertQuestInLine> Get(int quantity) {
      SetActive(0, _created.Count - 1, false);
      if (_created.Count < quantity)
        Create(quantity - _created.Count);

      SetActive(0, quantity - 1, true);
      // Returns a new list: with 5 pooled and a quantity of 3, rows 0 to 2 are shown, and a
      // quantity of 0 returns an empty list.
      return _created.GetRange(0, quantity);
    }

    private void SetActive(int from, int to, bool isEnable) {
      for (int i = from; i <= to && i < _created.Count; i++)
        _created[i].gameObject.SetActive(isEnable);
    }

    private List<DesertQuestInLine> PartOfList(int quantity) {
      _created.RemoveRange(quantity, _created.Count - quantity);
      return _created;
    }

    private void Create(int quantity) {
      for (int i = 0; i < quantity; i++)
        _created.Add(_di.InstantiatePrefabForComponent<DesertQuestInLine>(GetPrefab(), transform));
    }

    private DesertQuestInLine GetPrefab() { return _prefab; }
  }
}
