/*
 * Counts taps and opens the troubleshooting dialog once seven taps arrive with no more than five
 * seconds between consecutive ones. A longer pause starts the count again. The counter and the
 * last tap time are instance fields, so each command instance keeps its own sequence.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Time;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.TroubleshootingClickCommand
{
    [Export(InstanceKind.Transient, typeof(ITroubleshootingClickCommand))]
    public class TroubleshootingClickCommand : MobileCommandBase, ITroubleshootingClickCommand
    {
        private const int ClickCountToSendReport = 7;
        private readonly TimeSpan _clickTimeout = TimeSpan.FromSeconds(5);
        private readonly ILocalTimeService _localTimeService;
        private readonly ITroubleshootingSenderService _troubleshootingSenderService;
        private int _clickCount;
        private DateTime? _previousClickTime;

        public TroubleshootingClickCommand(ILocalTimeService localTimeService, ITroubleshootingSenderService troubleshootingSenderService) : base(true)
        {
            _localTimeService = localTimeService;
            _troubleshootingSenderService = troubleshootingSenderService;
        }

        protected override async void ExecuteForMainThread()
        {
            // The gap check runs before the tap is counted, so a tap after a pause of more than
            // five seconds becomes tap one of a new sequence.
            if (_previousClickTime.HasValue && _localTimeService.LocalUtcNow - _previousClickTime.Value > _clickTimeout) Reset();

            _clickCount++;
            _previousClickTime = _localTimeService.LocalUtcNow;
            if (_clickCount == ClickCountToSendReport)
            {
                // The count is reset before the await, so taps made while the dialog is open start
                // from zero instead of continuing past seven.
                Reset();
                await _troubleshootingSenderService.ShowDialogAndSendTroubleshootingInformationOnOK(PublicCancellationToken.None);
            }
        }

        private void Reset()
        {
            _clickCount = 0;
            _previousClickTime = null;
        }
    }
}
