/*
 * Follows the top tab or page, ignoring dialogs, and reads the floating action button command from
 * it when that page owns one. Only the owner is stored, so the command is fetched fresh on each
 * read. CommandChanged tells listeners to read it again after the owner changes or reports a new
 * command.
 */
using System;
using System.ComponentModel;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>The floating action button command of the top tab or page that owns one, else null.</summary>
    public class FloatingActionButtonCommandProvider : IFloatingActionButtonCommandProvider, IDisposable
    {
        private readonly ITopViewModelService _topViewModelService;
        private IFloatingActionButtonOwner _owner;

        public FloatingActionButtonCommandProvider(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.TabOrNavigatableViewModelExceptDialogsChanged += OnTopViewModelChanged;
            OnTopViewModelChanged();
        }

        public IActionButtonCommand ActionButtonCommand => _owner?.FloatingActionButtonCommand;

        public event Action CommandChanged;

        private void OnTopViewModelChanged()
        {
            if (_owner != null)
            {
                _owner.PropertyChanged -= OnOwnerPropertyChanged;
            }

            _owner = _topViewModelService.TabOrNavigatableViewModelExceptDialogs as IFloatingActionButtonOwner;
            if (_owner != null)
            {
                _owner.PropertyChanged += OnOwnerPropertyChanged;
            }

            // Fires on every top-page change, even when the new page has no floating button, so
            // listeners can clear it.
            CommandChanged.Raise();
        }

        private void OnOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the floating command's property counts here. The owner's other changes are
            // ignored.
            if (e.PropertyName == nameof(IFloatingActionButtonOwner.FloatingActionButtonCommand))
            {
                CommandChanged.Raise();
            }
        }

        public void Dispose()
        {
            _topViewModelService.TabOrNavigatableViewModelExceptDialogsChanged -= OnTopViewModelChanged;
            if (_owner != null)
            {
                _owner.PropertyChanged -= OnOwnerPropertyChanged;
            }
        }
    }
}
