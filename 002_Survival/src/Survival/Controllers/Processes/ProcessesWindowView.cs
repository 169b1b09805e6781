using Acme.Gui.Abstractions;

namespace Survival.Controllers.Processes
{
    /// <summary>
    /// The processes window as ActionWithItemsManager fills it: the details of the thing it is about.
    /// </summary>
    public class ProcessesWindowView : AbstractWindowManager
    {
        public Details details;

        public class Details
        {
            public string title;
            public string icon;
            public string description;
        }
    }
}
