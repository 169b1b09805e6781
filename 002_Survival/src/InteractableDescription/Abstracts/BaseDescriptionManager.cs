using System;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using InteractableDescription.Views;

namespace InteractableDescription.Abstracts
{
    /// <summary>
    /// Each subclass reports one ObjectDescriptionType and one DescriptionType through its
    /// overrides.
    /// </summary>
    public abstract class BaseDescriptionManager
    {
        public abstract ObjectDescriptionType Type { get; }
        public abstract DescriptionType       TypeDescription { get; }
        
        public abstract void Show(Test.BaseObjectDescription obj, BaseDescription description);

        /// <summary>
        /// Whether the manager's description is the one shown.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Clears the manager for a second click on its type; it stays active only when it says so.
        /// </summary>
        public virtual void SelfClear() => IsActive = false;

        public virtual bool SelfIsActive => IsActive;
    }
}
