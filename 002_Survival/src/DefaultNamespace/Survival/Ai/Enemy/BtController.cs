using System;
using System.Collections.Generic;
using Survival.Ai.Enemy.Interfaces;

namespace DefaultNamespace.Survival.Ai.Enemy
{
    /// <summary>
    /// An enemy's behaviour tree: its nodes in order. Enabled, it runs them from the first and stops at
    /// the first that isn't done; a node at a breakpoint is skipped while the breakpoint holds.
    /// </summary>
    public class BtController
    {
        private readonly List<BtNode> _nodes = new List<BtNode>();
        private Func<string, bool> _breakpoint;

        public void AddNode(BtNode node) => _nodes.Add(node);

        public void Enable()
        {
            foreach (var node in _nodes)
                if (_breakpoint?.Invoke(node.Uid) != true && !node.Run())
                    break;
        }

        public void Disable()
        {
        }

        public void SetupBreakpoint(Func<string, bool> breakpoint) => _breakpoint = breakpoint;

        public void ClearBreakpoint(Func<string, bool> breakpoint) => _breakpoint = null;
    }

    /// <summary>
    /// A node of an enemy's tree: Run does its part and tells whether it is done.
    /// </summary>
    public abstract class BtNode
    {
        protected BtNode(BtController bt, IEnemyController enemy)
        {
        }

        public string Uid => GetType().Name;

        public abstract bool Run();
    }

    /// <summary>
    /// Done once its condition holds (the enemy may attack).
    /// </summary>
    public class WaitForAttack : BtNode
    {
        private Func<bool> _condition;

        public WaitForAttack(BtController bt, IEnemyController enemy) : base(bt, enemy) { }

        public void SetCondition(Func<bool> condition) => _condition = condition;

        public override bool Run() => _condition();
    }

    /// <summary>
    /// Closes in and strikes with the enemy's attack.
    /// </summary>
    public class ClosingAttack : BtNode
    {
        private readonly IEnemyAttack _attack;

        public ClosingAttack(BtController bt, IEnemyController enemy, IEnemyAttack attack) : base(bt, enemy) => _attack = attack;

        public void Init()
        {
        }

        public override bool Run()
        {
            _attack.MeleeAttack();
            return true;
        }
    }

    /// <summary>
    /// The commands the enemy has to answer: a kick adds one; one is taken when the player moves off.
    /// </summary>
    public class CommandController
    {
        public int Count { get; private set; }

        public void AddCommand() => Count++;

        public void SubCommand(bool isMove)
        {
            if (isMove && Count > 0)
                Count--;
        }
    }

    public enum EnemySfxType
    {
        Attack
    }

    /// <summary>
    /// An enemy's sounds: the clip "Sounds/Enemies/{enemy}_{type}" played on the enemy's audio source.
    /// </summary>
    public static class EnemySfx
    {
        public static void Play(EnemySfxType type, string enemy, UnityEngine.GameObject obj)
        {
            var source = obj.GetComponent<UnityEngine.AudioSource>();
            var clip = UnityEngine.Resources.Load<UnityEngine.AudioClip>($"Sounds/Enemies/{enemy}_{type}");
            if (source != null && clip != null)
                source.PlayOneShot(clip);
        }
    }
}
