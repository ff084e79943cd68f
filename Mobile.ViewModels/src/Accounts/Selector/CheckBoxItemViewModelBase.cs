/*
 * A base view model for checkable list items. Title and checked state live in thread-safe mutable
 * fields, each created with this view model as owner. Only subclasses can change the title.
 * Dispose releases both fields, so subclasses that override it should call the base.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Accounts.Selector;

public abstract class CheckBoxItemViewModelBase : ViewModel, ICheckBoxItemViewModel
{
    private readonly IMobileThreadSafeField<bool> _isChecked;
    private readonly IMobileThreadSafeField<string> _title;

    protected CheckBoxItemViewModelBase(string? title = null, bool isChecked = false)
    {
        _title = MobileThreadSafeFields.CreateMutable(this, title);
        _isChecked = MobileThreadSafeFields.CreateMutable(this, isChecked);
    }

    public string? Title
    {
        get => _title.Get();
        // The title can be changed only by subclasses. IsChecked can be set publicly.
        protected set => _title.Set(value);
    }

    public bool IsChecked
    {
        get => _isChecked.Get();
        set => _isChecked.Set(value);
    }

    public virtual void Dispose()
    {
        _isChecked.Dispose();
        _title.Dispose();
    }
}
