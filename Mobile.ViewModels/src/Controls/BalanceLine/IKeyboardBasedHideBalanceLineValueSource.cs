using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// True while the balance line is to be hidden because the keyboard is open.
    /// </summary>
    public interface IKeyboardBasedHideBalanceLineValueSource : IValueSource<bool>
    {
    }
}
