/*
 * Maps LogLevelMemento's single IsFullLogEnabled property by name, with its getter and setter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Apps.Menu.Items.LogLevels
{
    public class LogLevelMementoMap : ClassMap<LogLevelMemento>
    {
        public LogLevelMementoMap()
        {
            Map(nameof(LogLevelMemento.IsFullLogEnabled), m => m.IsFullLogEnabled, (m, value) => m.IsFullLogEnabled = value);
        }
    }
}
