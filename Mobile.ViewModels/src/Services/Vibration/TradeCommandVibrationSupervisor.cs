/*
 * Subscribes to the command service's CommandExecuted event in the constructor and detaches in
 * Dispose. Between the two, each reported command is checked by its result.
 */
using System;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;

namespace Mobile.ViewModels.Services.Vibration
{
    /// <summary>A short vibration for every trade command that the server executed successfully.</summary>
    public class TradeCommandVibrationSupervisor : ITradeCommandVibrationSupervisor, IDisposable
    {
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IVibrationService _vibrationService;

        public TradeCommandVibrationSupervisor(ITradingCommandService tradingCommandService, IVibrationService vibrationService)
        {
            _tradingCommandService = tradingCommandService;
            _vibrationService = vibrationService;
            _tradingCommandService.CommandExecuted += OnCommandExecuted;
        }

        private void OnCommandExecuted(ITradeCommand command, TradeOperationResult result)
        {
            // Any result other than Success, including failures, gives no vibration; the command
            // itself is not inspected.
            if (result == TradeOperationResult.Success)
            {
                _vibrationService.ShortVibrate();
            }
        }

        public void Dispose()
        {
            // Without this, the command service would keep a reference to this object and keep
            // calling it.
            _tradingCommandService.CommandExecuted -= OnCommandExecuted;
        }
    }
}
