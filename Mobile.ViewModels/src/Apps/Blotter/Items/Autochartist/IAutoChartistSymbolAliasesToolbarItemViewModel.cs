/*
 * Empty marker interface; the only implementation shown is an empty class.
 */
namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    public interface IAutoChartistSymbolAliasesToolbarItemViewModel
    {
    }
}
