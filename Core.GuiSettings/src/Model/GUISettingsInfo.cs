/*
 * Header fields of a settings document: format number, version and broker name.
 */
namespace Core.GuiSettings.Model
{
    public class GUISettingsInfo
    {
        public int Format { get; set; }
        public string Version { get; set; }
        public string ImmutableSimplifiedBrokerName { get; set; }
    }
}
