/*
 * Persisted root state that records whether full logging is enabled.
 */
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Apps.Menu.Items.LogLevels;

public class LogLevelMemento : IRootMemento
{
    public bool IsFullLogEnabled { get; set; }
}
