/*
 * A serializable inventory slot that holds one item reference, a quantity, a durability total for
 * the whole stack, a stack limit and availability and blocked flags. Put, Set, Add and SafeAdd all
 * write through Set, while Remove and Reset empty the slot. Durability is kept as one total for
 * every unit in the stack, so per-item values are derived by dividing by the quantity. The same
 * slot also carries a processing job, which a building place uses to track what it makes and when
 * that job is complete.
 */
using System;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Containers.Models
{
    [Serializable]
    public partial class Cell
    {
        [SerializeField] private Item _thing;
#pragma warning disable
        /// <summary>
        /// Raised only by SetDurability and UseItem; Set, Put and Repair change durability without
        /// raising it.
        /// </summary>
        public Action OnUpdateDurability;
#pragma warning restore
        [SerializeField] private int _quantity;
        [SerializeField] private int _durability;
        [SerializeField] private bool _isAvailable;
        [SerializeField] private int _stackSize;
        private bool _isBlocked;
        public bool Selected;
        public Item Thing => _thing;
        public int Durability => _durability;
        /// <summary>
        /// Gives durability per unit, not a percentage: a durability of 30 over 3 items gives 10.
        /// It returns 0 when the quantity is 0 or less, which also avoids dividing by zero.
        /// </summary>
        public float DurabilityPercent => _quantity <= 0 ? 0 : _durability / (float)_quantity;
        public int Quantity => _quantity;
        public bool IsBlocked { get => _isBlocked; set => _isBlocked = value; }
        public bool IsBroken => _durability <= 0;
        public bool IsAvailable => _isAvailable;
        public int StackSize => _stackSize;

        /// <summary>
        /// When the slot is empty, the arguments are stored as they are. Otherwise the item must
        /// have the same Uid and fit under the stack limit, or the call does nothing with no
        /// signal. For example, 4 held plus 2 added against a stack of 5 is rejected.
        /// </summary>
        public void Put(Item item, int count = 1, int durability = 0)
        {
            if (_thing == null)
            {
                Set(item, count, durability);
                return;
            }

            if (_thing.Uid != item.Uid) return;
            if (_quantity + count > _stackSize) return;
            // If no durability is passed, one unit's base durability is added to the total: 20
            // plus an item durability of 10 gives 30.
            Set(item, _quantity + count, durability != 0 ? durability : _durability + item.Durability);
        }

        public void Set(Item item, int count = 1, int durability = 0)
        {
            _thing = item;
            _quantity = count;
            _durability = durability;
        }

        public void SetAvailable(bool isAvailable)
        {
            _isAvailable = isAvailable;
        }

        public void SetStackSize(int size)
        {
            _stackSize = size;
        }

        public void SetDurability(int count)
        {
            _durability = count;
            OnUpdateDurability?.Invoke();
        }

        /// <summary>
        /// Restores the full total as quantity times one unit's durability, so 3 items of 10 give
        /// 30. The slot must hold an item, because _thing is dereferenced.
        /// </summary>
        public void Repair()
        {
            _durability = _quantity * _thing.Durability;
        }

        public void UseItem(int value = 1)
        {
            // Zero or negative use is ignored. Durability can drop below 0, and at 0 or below
            // IsBroken becomes true.
            if (value <= 0) return;
            _durability -= value;
            OnUpdateDurability?.Invoke();
        }

        public bool Contains(ThingType thing)
        {
            return _thing != null && _thing.Uid == thing;
        }

        public bool Contains(string thing)
        {
            return _thing != null && _thing.Uid.Value == thing;
        }

        /// <summary>
        /// A slot that still references an item but has a quantity of 0 or less counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return _thing == null || _quantity <= 0;
        }

        public void Add(int count = 1)
        {
            Set(_thing, _quantity + count, count > 1 ? _durability + _thing?.Durability ?? 0 : _durability);
        }

        public void SafeAdd(int count)
        {
            // Keeps quantity within 0..stack size; durability stays as it was.
            Set(_thing, Mathf.Clamp(_quantity + count, 0, _stackSize), _durability);
        }

        /// <summary>
        /// Once the quantity reaches 0 or below, Reset clears the item. Durability and stack size
        /// stay as they were.
        /// </summary>
        public void Remove(int count)
        {
            _quantity -= count;
            if (_quantity <= 0)
                Reset();
        }

        /// <summary>
        /// Marks the slot available again. Durability, stack size, the blocked flag and any job are
        /// left untouched.
        /// </summary>
        public void Reset()
        {
            _quantity = 0;
            _isAvailable = true;
            _thing = null;
        }

        /// <summary>
        /// Copies only the item, quantity and availability. Durability, stack size and the blocked
        /// flag keep this slot's own values.
        /// </summary>
        public void CopyFrom(Cell other)
        {
            _thing = other._thing;
            _quantity = other._quantity;
            _isAvailable = other._isAvailable;
        }

        /// <summary>
        /// Swaps the contents, with their durability and stack size; the blocked state stays with each slot.
        /// </summary>
        public bool Swap(Cell other)
        {
            (_thing, other._thing) = (other._thing, _thing);
            (_quantity, other._quantity) = (other._quantity, _quantity);
            (_durability, other._durability) = (other._durability, _durability);
            (_stackSize, other._stackSize) = (other._stackSize, _stackSize);
            return true;
        }

        /// <summary>
        /// An empty slot matches every use class. A filled slot matches only when its item's Use
        /// equals the argument.
        /// </summary>
        public bool EqualByThingClass(ThingUse thingUse)
        {
            return _thing != null ? Thing.Use == thingUse : true;
        }

        /// <summary>
        /// Told the cell's count or condition changed (place, value).
        /// </summary>
        public event Action<int, int> OnCount, OnCondition;

        /// <summary>
        /// A building place's job: started with what it makes, complete once its time is gone.
        /// </summary>
        public ProcessingItem Job;

        /// <summary>
        /// Without a job this is false.
        /// </summary>
        public bool IsComplete(Spreadsheets.Time.BaseTimeProvider time) => Job != null && Job.IsComplete(time);

        /// <summary>
        /// The job is created on the first start and reused by every later start.
        /// </summary>
        public void Start(Survival.Models.LongEntry item, Spreadsheets.Time.BaseTimeProvider time) => (Job ??= new ProcessingItem()).Start(item, time);
    }
}
