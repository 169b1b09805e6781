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
  public class ExperienceManager : IHud, IPanel, IInitializable, IDisposable, ILevelController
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
            return _playerManager.GetPlayerJson();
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
      _view.Attach(parent, -1);
    }

    public void Detach()
    {
      _view.Detach();
    }

    public void Listen()
    {
      Show(0);
    }

    public void Unlisten()
    {
    }

    /// <summary>
    /// Shows the level and the share of it gained; amount is what was just added.
    /// </summary>
    private void Show(int amount)
    {
      if (Player == null)
        return;
      PlayerLevel = Player.Level;
      CurrentExperience = (int) Player.CurrentExpirience;
      var from = NeedExpForGetLevel(PlayerLevel);
      var to = PlayerLevel >= _expData.LevelMax() ? from : NeedExpForGetLevel(PlayerLevel + 1);
      _view.SetExperience(PlayerLevel, to > from ? (CurrentExperience - from) / (float) (to - from) : 1f);
    }

    private void AddExperience(ExpType type)
    {
      AddExp(Mathf.RoundToInt(GetAmountExperience(type) * MultipleExpForSkills(type)));
    }

    public void AddQuantityExperience(int quantity)
    {
      AddExp(quantity);
    }

    /// <summary>
    /// No skill raises experience here: each kind counts once.
    /// </summary>
    private float MultipleExpForSkills(ExpType type)
    {
      return 1f;
    }

    /// <summary>
    /// Returns the experience amount for one ExpType as an int, so any fractional part is lost.
    /// </summary>
    public int GetAmountExperience(ExpType type)
    {
      return _expData.ExpForType(type, Player.Level);
    }

    private void AddExp(int amount)
    {
      if (Player == null || amount <= 0)
        return;
      Player.CurrentExpirience += amount;
      _statisticsAdd.Dispatch("experience", amount);
      AddSomeLevels(amount);
      Show(amount);
    }

    /// <summary>
    /// Returns an int count, while AddExp returns nothing.
    /// </summary>
    private int AddSomeLevels(int amount)
    {
      var levels = 0;
      while (Player.Level < _expData.LevelMax() && Player.CurrentExpirience >= NeedExpForGetLevel(Player.Level + 1))
      {
        UpLevel();
        levels++;
      }
      return levels;
    }

    private void UpLevel()
    {
      Player.Level++;
      PlayerLevel = Player.Level;
      _analytics.TrackEvent("level_up", "level", Player.Level);
      _levelUpManager.LevelUp(Player.Level);
      // The new level starts: the quests waiting on it hear it.
      _statisticsAdd.Add("start_level");
    }

    public void Initialize()
    {
      _addExperience.Listen(AddExperience);
      _addQuantityExperience.Listen(AddQuantityExperience);
      Global.Set<ILevelController>(this);
    }

    /// <summary>
    /// Takes a target level and answers with the experience needed for it as an int.
    /// </summary>
    public int NeedExpForGetLevel(int level)
    {
      return _expData.ForLevel(level);
    }

    public void Dispose()
    {
      _addExperience.Unlisten(AddExperience);
      _addQuantityExperience.Unlisten(AddQuantityExperience);
    }

    /// <summary>
    /// Raises the level by one, as a full experience bar does.
    /// </summary>
    public void IncrimentLevel()
    {
      UpLevel();
      Show(0);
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
