/*
 * One asynchronous operation that shows a dialog, sends troubleshooting information after OK, and
 * takes a cancellation token.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.TestTools.TroubleshootingClickCommand
{
    public interface ITroubleshootingSenderService
    {
        Task ShowDialogAndSendTroubleshootingInformationOnOK(IPublicCancellationToken cancellationToken);
    }
}
