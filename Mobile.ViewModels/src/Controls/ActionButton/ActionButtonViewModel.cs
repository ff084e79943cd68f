/*
 * Follows the top tab or page, ignoring dialogs, and exposes the action button command of that
 * owner for binding. Three layers of subscription are kept in step: the top-view service, the
 * owner's PropertyChanged for a replaced command, and the command's IsVisibleChanged. Each layer
 * unhooks the old object before hooking the new one. Any change republishes every button property.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// The action button of the top tab or page that owns one; hidden when none does or its command is
    /// not visible.
    /// </summary>
    public class ActionButtonViewModel : ViewModel, IActionButtonViewModel
    {
        private readonly ITopViewModelService _topViewModelService;
        private IActionButtonOwner _owner;
        /// <summary>
        /// The command currently shown. It comes from the owner, so this class unhooks it but does
        /// not dispose it.
        /// </summary>
        private IActionButtonCommand _command;

        public ActionButtonViewModel(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.TabOrNavigatableViewModelExceptDialogsChanged += OnTopViewModelChanged;
            OnTopViewModelChanged();
        }

        public string Caption => _command?.GetCaption();

        public IMobileCommand Command => _command?.Command;

        /// <summary>
        /// False when there is no owner or no command, so no button shows on pages without one.
        /// </summary>
        public bool IsVisible => _command != null && _command.IsVisible;

        public ActionButtonType? ButtonType => _command?.ButtonType;

        public event Action IsVisibleChanged;

        private void OnTopViewModelChanged()
        {
            if (_owner != null)
            {
                _owner.PropertyChanged -= OnOwnerPropertyChanged;
            }

            _owner = _topViewModelService.TabOrNavigatableViewModelExceptDialogs as IActionButtonOwner;
            if (_owner != null)
            {
                _owner.PropertyChanged += OnOwnerPropertyChanged;
            }

            UpdateCommand();
        }

        private void OnOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a replaced command matters here. The owner's other property changes are
            // ignored.
            if (e.PropertyName == nameof(IActionButtonOwner.ActionButtonCommand))
            {
                UpdateCommand();
            }
        }

        private void UpdateCommand()
        {
            if (_command != null)
            {
                _command.IsVisibleChanged -= OnCommandIsVisibleChanged;
            }

            _command = _owner?.ActionButtonCommand;
            if (_command != null)
            {
                _command.IsVisibleChanged += OnCommandIsVisibleChanged;
            }

            RaisePropertyChanged(nameof(Caption));
            RaisePropertyChanged(nameof(Command));
            RaisePropertyChanged(nameof(ButtonType));
            // Called directly so that visibility is republished for the new command, even though
            // the command did not raise its event.
            OnCommandIsVisibleChanged();
        }

        private void OnCommandIsVisibleChanged()
        {
            RaisePropertyChanged(nameof(IsVisible));
            // The plain event also fires, for listeners that do not use property change
            // notifications.
            IsVisibleChanged.Raise();
        }

        public void Dispose()
        {
            _topViewModelService.TabOrNavigatableViewModelExceptDialogsChanged -= OnTopViewModelChanged;
            if (_owner != null)
            {
                _owner.PropertyChanged -= OnOwnerPropertyChanged;
            }

            if (_command != null)
            {
                _command.IsVisibleChanged -= OnCommandIsVisibleChanged;
            }
        }
    }
}
