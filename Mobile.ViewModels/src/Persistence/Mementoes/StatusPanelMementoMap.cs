using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>The stored status panel setting (shown or not); the key names the stored field.</summary>
    public class StatusPanelMementoMap : ClassMap<StatusPanelMemento>
    {
        public StatusPanelMementoMap()
        {
            Map("ShowStatusPanelSetting", m => m.ShowStatusPanelSetting, (m, v) => m.ShowStatusPanelSetting = v);
        }
    }
}
