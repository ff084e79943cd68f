/*
 * A root memento holding only the flag for showing the status panel.
 */
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class StatusPanelMemento : IRootMemento, IStorableMemento
    {
        public bool ShowStatusPanelSetting { get; set; }
    }
}
