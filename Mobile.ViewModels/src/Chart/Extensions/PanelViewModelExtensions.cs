using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class PanelViewModelExtensions
    {
        /// <summary>
        /// Names the panel in log lines, so lines from several panels of one chart can be told apart.
        /// </summary>
        public static string GetPrefixForLogs(this IPanelViewModel panelViewModel)
        {
            return $"[{panelViewModel.GetType().Name} {panelViewModel.PanelContext?.PanelId}] ";
        }
    }
}
