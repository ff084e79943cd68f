/*
 * Adapts an IFilterOption to a checkbox tree item. Title and IsChecked are calculated fields that
 * read the option, and they refresh when the option raises TitleChanged or ValueChanged. The
 * toggle command flips the option's Value. The option then raises ValueChanged if the value
 * changed, which refreshes IsChecked. Dispose unhooks both handlers and disposes the command but
 * does not dispose the option.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class BlotterFilterOptionViewModel : ViewModel, ISimpleCheckBoxTreeItemViewModel
    {
        private readonly ICalculatedField<bool> _isCheckedField;
        private readonly IFilterOption _option;
        private readonly ICalculatedField<string> _title;
        private bool _isFirstInGroup;

        public BlotterFilterOptionViewModel(IFilterOption option)
        {
            _option = option;
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => _option.Title);
            _isCheckedField = CalculatedFields.CreateCalculatedField(this, nameof(IsChecked), () => _option.Value);

            _option.TitleChanged += _title.Refresh;
            _option.ValueChanged += _isCheckedField.Refresh;

            // Writes through the option rather than setting IsChecked directly; the checkbox
            // updates via the ValueChanged refresh hooked above.
            ToggleIsCheckedCommand = new MobileRelayCommand(() => _option.Value = !_option.Value, null, true);
        }

        public string Title => _title.Value;

        public bool IsChecked => _isCheckedField.Value;

        public IMobileCommand ToggleIsCheckedCommand { get; }

        public bool IsFirstInGroup
        {
            get => _isFirstInGroup;
            set => SetProperty(ref _isFirstInGroup, value);
        }

        /// <summary>
        /// Virtual so subclasses can release their own commands before these handlers are removed.
        /// </summary>
        public virtual void Dispose()
        {
            _option.ValueChanged -= _isCheckedField.Refresh;
            _option.TitleChanged -= _title.Refresh;
            ToggleIsCheckedCommand.Dispose();
        }
    }
}
