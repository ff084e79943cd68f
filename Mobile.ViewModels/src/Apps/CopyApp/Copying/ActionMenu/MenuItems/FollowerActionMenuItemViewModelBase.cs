/*
 * Subclasses supply the caption, the visibility rule and Open. The base caches visibility, keeps
 * it current from Follower.Updated, and gates the command on the cached value. When visibility
 * changes, it raises the property change, then the command's can-execute change, then
 * IsVisibleChanged.
 */
using System;
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>
    /// A follower menu item that opens one screen. Its visibility follows the follower's status and
    /// is recalculated on every follower update.
    /// </summary>
    public abstract class FollowerActionMenuItemViewModelBase : ViewModel, IActionMenuItemViewModel, IDisposable
    {
        private bool _isVisible;

        protected FollowerActionMenuItemViewModelBase(IFollower follower, ActionMenuLocation actionMenuLocation,
            INavigationCommandFactory navigationCommandFactory)
        {
            Follower = follower;
            ActionMenuLocation = actionMenuLocation;
            // Can-execute reads the cached flag, so a hidden item's command cannot run.
            Command = navigationCommandFactory.Create(() => Open(), () => IsVisible);
            // Runs inside the base constructor, before the subclass constructor body.
            // CalculateIsVisible must therefore rely only on Follower and ActionMenuLocation, not
            // on subclass fields.
            _isVisible = CalculateIsVisible();
            Follower.Updated += OnFollowerUpdated;
        }

        protected IFollower Follower { get; }

        protected ActionMenuLocation ActionMenuLocation { get; }

        /// <summary>
        /// The server reports a copying follower as Active; Running is the same state.
        /// </summary>
        protected bool IsCopying => Follower.FollowerStatus == FollowerStatus.Active || Follower.FollowerStatus == FollowerStatus.Running;

        public abstract string Caption { get; }

        public string Subtitle => null;

        public IMobileCommand Command { get; }

        public bool IsVisible => _isVisible;

        public event Action IsVisibleChanged;

        protected abstract bool CalculateIsVisible();

        protected abstract void Open();

        private void OnFollowerUpdated()
        {
            bool isVisible = CalculateIsVisible();
            // An update that leaves visibility unchanged raises nothing.
            if (isVisible == _isVisible)
                return;

            _isVisible = isVisible;
            RaisePropertyChanged(nameof(IsVisible));
            Command.RaiseCanExecuteChanged();
            IsVisibleChanged.Raise();
        }

        /// <summary>
        /// Detaches from the follower's event so updates stop reaching this item, then disposes the
        /// command.
        /// </summary>
        public void Dispose()
        {
            Follower.Updated -= OnFollowerUpdated;
            Command.Dispose();
        }
    }
}
