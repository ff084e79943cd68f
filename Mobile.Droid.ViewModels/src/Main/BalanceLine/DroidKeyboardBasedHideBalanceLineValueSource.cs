using Core.Tools.Threading;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Main.BalanceLine
{
    /// <summary>On Android the balance line gives way to the soft keyboard: true while the keyboard is shown.</summary>
    public sealed class DroidKeyboardBasedHideBalanceLineValueSource : AbstractValueSource<bool>, IKeyboardBasedHideBalanceLineValueSource
    {
        private readonly IValueSource<bool> _softKeyboardIsVisible;

        public DroidKeyboardBasedHideBalanceLineValueSource(ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource) : base(ThreadKind.Main)
        {
            _softKeyboardIsVisible = (IValueSource<bool>)softKeyboardIsVisibleValueSource;
            _softKeyboardIsVisible.Invalidated += Invalidate;
        }

        public override bool Value => _softKeyboardIsVisible.Value;
    }
}
