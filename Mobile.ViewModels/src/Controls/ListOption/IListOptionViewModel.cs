/*
 * A list option's display title and whether it is disabled.
 */
namespace Mobile.ViewModels.Controls.ListOption
{
    public interface IListOptionViewModel
    {
        string Title { get; }
        bool IsDisabled { get; }
    }
}
