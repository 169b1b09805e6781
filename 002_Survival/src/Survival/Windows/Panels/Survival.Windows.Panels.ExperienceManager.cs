using Acme.Analytics;
using Acme.Gui.Interfaces;
using Adrvertise;
using DefaultNamespace.Exp;
using Observer.Interfaces;
using Save.Models;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Signals;
using Survival.Views.Panels;
using System;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
  /// <summary>
  /// Status-bar panel for experience and level; Zenject calls Initialize after injection and
  /// Dispose on teardown, because it implements IInitializable and IDisposable.
  /// </summary>
  public class ExperienceManager : IHud, IPanel, IInitializable, IDisposable
  {
    private readonly UIHudStatusBar _view;
    private readonly AddExperience _addExperience;
    private readonly ExpData _expData;
    private readonly PlayerManager _playerManager;
    private readonly AnalyticsManager _analytics;
    private readonly AnalyticsRaft _analyticsRaft;
    private readonly StatisticsAdd _statisticsAdd;
    private readonly LevelUpManager _levelUpManager;
    private readonly AddQuantityExperience _addQuantityExperience;

    private PlayerJson Player
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Read-only after construction; it has no setter.
    /// </summary>
    private float ExperienceForLevel { get; }

    private int _levelMax { get; }

    private int _level { get; }

    /// <summary>
    /// The only level value other classes can write; _level and _levelMax are read-only.
    /// </summary>
    public int PlayerLevel { get; set; }

    private int CurrentExperience { get; set; }

    public string Uid { get; }

    public void Attach(Transform parent)
    {
    }

    public void Detach()
    {
    }

    public void Listen()
    {
    }

    public void Unlisten()
    {
    }

    private void Show(int amount)
    {
    }

    private void AddExperience(ExpType type)
    {
    }

    public void AddQuantityExperience(int quantity)
    {
    }

    private float MultipleExpForSkills(ExpType type)
    {
      return new float();
    }

    /// <summary>
    /// Returns the experience amount for one ExpType as an int, so any fractional part is lost.
    /// </summary>
    public int GetAmountExperience(ExpType type)
    {
      return new int();
    }

    private void AddExp(int amount)
    {
    }

    /// <summary>
    /// Returns an int count, while AddExp returns nothing.
    /// </summary>
    private int AddSomeLevels(int amount)
    {
      return new int();
    }

    private void UpLevel()
    {
    }

    public void Initialize()
    {
    }

    /// <summary>
    /// Takes a target level and answers with the experience needed for it as an int.
    /// </summary>
    public int NeedExpForGetLevel(int level)
    {
      return new int();
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Experience flying from a point of the world: the player gets it when the player earned it,
    /// then onEnd runs.
    /// </summary>
    public void CreateMove(int amount, Vector3 from, bool player, Action onEnd)
    {
      if (player)
        AddQuantityExperience(amount);
      onEnd?.Invoke();
    }

    /// <summary>
    /// The highest level the experience table holds.
    /// </summary>
    public int MaxLevel => _expData.LevelMax();
  }
}
