/*
 * A fixed warning entry whose text and error flag are set once at construction.
 */
using Mobile.ViewModels.Base;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings
{
    public class WarningViewModel : ViewModel, IWarningViewModel
    {
        public WarningViewModel(string message, bool isError, IMobileCommand? showTooltipCommand = null)
        {
            Message = message;
            IsError = isError;
            ShowTooltipCommand = showTooltipCommand;
        }

        public string Message { get; }

        /// <summary>
        /// A tooltip is offered exactly when a command was supplied, and that command is disposed
        /// with this view model.
        /// </summary>
        public bool HasTooltip => ShowTooltipCommand != null;

        public bool IsError { get; }

        public IMobileCommand? ShowTooltipCommand { get; }

        public void Dispose()
        {
            ShowTooltipCommand?.Dispose();
        }
    }
}
