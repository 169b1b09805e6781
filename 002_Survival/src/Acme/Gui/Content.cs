using System.Collections.Generic;
using Acme.Localization.Controllers;

namespace Acme.Gui
{
    /// <summary>
    /// A notice's text: a localized text with its {names} filled in.
    /// </summary>
    public class Content
    {
        public string Text { get; private set; }

        public void Localize(string key, Dictionary<string, object> args, LocalizationManager localization)
        {
            Text = localization.GetText(key);
            foreach (var arg in args)
                Text = Text.Replace("{" + arg.Key + "}", arg.Value?.ToString());
        }
    }
}
