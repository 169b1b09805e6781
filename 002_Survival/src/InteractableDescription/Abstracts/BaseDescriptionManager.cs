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
    }
}
