/*
 * Bundles a command with a button type, a caption callback and an optional visibility predicate
 * for an action button.
 */
using System;
using Core.Binding.Core;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>Owns its command and disposes it; visible always unless an isVisible predicate is given.</summary>
    public class ActionButtonCommand : IActionButtonCommand
    {
        private readonly Func<string> _getCaption;
        private readonly Func<bool> _isVisible;

        public ActionButtonCommand(IMobileCommand command, ActionButtonType buttonType, Func<string> getCaption, Func<bool> isVisible = null)
        {
            Command = command;
            ButtonType = buttonType;
            _getCaption = getCaption;
            _isVisible = isVisible;
        }

        /// <summary>
        /// Evaluated on every read. This class does not notice when the predicate's answer changes,
        /// so whoever holds it must call RaiseIsVisibleChanged.
        /// </summary>
        public bool IsVisible => _isVisible == null || _isVisible();

        public IMobileCommand Command { get; }

        public ActionButtonType ButtonType { get; }

        public event Action IsVisibleChanged;

        public string GetCaption()
        {
            // Computed on each call, so the caption can follow state changes without rebuilding
            // the button.
            return _getCaption();
        }

        public void RaiseIsVisibleChanged()
        {
            IsVisibleChanged.Raise();
        }

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
