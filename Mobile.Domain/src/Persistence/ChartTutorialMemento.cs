using Core.Mapper.Configuration;

namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// Whether the chart tutorial was shown.
    /// </summary>
    public class ChartTutorialMemento : IRootMemento, IStorableMemento
    {
        public bool IsShown { get; set; }
    }

    public class ChartTutorialMementoMap : ClassMap<ChartTutorialMemento>
    {
        public ChartTutorialMementoMap()
        {
            Map("IsShown", m => m.IsShown, (m, value) => m.IsShown = value);
        }
    }

    /// <summary>
    /// Whether the hint of the drawings set-up switcher was shown.
    /// </summary>
    public class ChartDrawingsSetUpSwitcherMemento : IRootMemento, IStorableMemento
    {
        public bool IsShown { get; set; }
    }

    public class ChartDrawingsSetUpSwitcherMementoMap : ClassMap<ChartDrawingsSetUpSwitcherMemento>
    {
        public ChartDrawingsSetUpSwitcherMementoMap()
        {
            Map("IsShown", m => m.IsShown, (m, value) => m.IsShown = value);
        }
    }
}
