using System;
using DefaultNamespace.ModernQuestsSystem.Data;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.QuestPanel.SubPanels
{
    /// <summary>
    /// One quest row of the quest list: its icon, tag, experience, progress and task, with a
    /// button to open the quest, one to take its reward and one to take it doubled.
    /// </summary>
    public class DesertQuestInLine : MonoBehaviour
    {
        [SerializeField] private UISimpleButton _show;
        [SerializeField] private UISimpleButton _take;
        [SerializeField] private UISimpleButton _double;
        [SerializeField] private Image _icon;
        [SerializeField] private Text _tag;
        [SerializeField] private Text _exp;
        [SerializeField] private Text _progress;
        [SerializeField] private Text _tasks;
        [SerializeField] private GameObject _completed;
        [SerializeField] private GameObject _active;

        public FullInfoQuest Quest { get; set; }

        public UISimpleButton Take => _take;

        public UISimpleButton Double => _double;

        public void SetData(bool isCompleted, bool isActive, string icon, int exp, string tag, int value, int quantity, string tasks)
        {
            _completed.SetActive(isCompleted);
            _active.SetActive(isActive);
            _icon.sprite = Resources.Load<Sprite>(icon);
            _exp.text = exp.ToString();
            _tag.text = tag;
            _progress.text = $"{Mathf.Min(value, quantity)}/{quantity}";
            _tasks.text = tasks;
            _take.gameObject.SetActive(isCompleted);
            _double.gameObject.SetActive(isCompleted);
        }

        public void Listen(Action onShow) => _show.Listen(onShow);
    }
}
