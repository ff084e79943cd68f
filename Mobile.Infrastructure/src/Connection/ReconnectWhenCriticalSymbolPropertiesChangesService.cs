/*
 * Forces a reconnect after the broker changes critical properties of a symbol, showing popups
 * before and after. When the symbol repository raises its change event, the handler detaches
 * itself and shows a reconnecting popup for the first changed symbol. It then listens for the
 * reconnection service's Reconnected event, waits a random delay and reconnects. OnReconnected
 * shows the reconnected popup and restores the change subscription, which re-arms the cycle.
 * _state carries the symbol between the two handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Random;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Symbols;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Reconnect;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Connection;

[Export(InstanceKind.Single, typeof(IReconnectWhenCriticalSymbolPropertiesChangesService))]
public sealed class ReconnectWhenCriticalSymbolPropertiesChangesService : IReconnectWhenCriticalSymbolPropertiesChangesService
{
    private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
    private readonly IDelayService _delayService;
    private readonly IRandomTimeSpanService _randomTimeSpanService;
    private readonly IReconnectionService _reconnectionService;
    private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
    private readonly ISymbolRepositoryEventSource _symbolRepositoryEventSource;

    /// <summary>
    /// Holds the last update that was handled. It is set before the reconnect so that OnReconnected
    /// can name the symbol in the second popup.
    /// </summary>
    private CriticalSymbolPropertiesUpdateState _state;

    public ReconnectWhenCriticalSymbolPropertiesChangesService(
        ISymbolRepositoryEventSource symbolRepositoryEventSource, IReconnectionService reconnectionService,
        ICurrentTraderAccountProvider currentTraderAccountProvider, IDelayService delayService,
        IRandomTimeSpanService randomTimeSpanService, ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory)
    {
        _symbolRepositoryEventSource = symbolRepositoryEventSource;
        _reconnectionService = reconnectionService;
        _currentTraderAccountProvider = currentTraderAccountProvider;
        _delayService = delayService;
        _randomTimeSpanService = randomTimeSpanService;
        _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
        _symbolRepositoryEventSource.CriticalSymbolPropertiesAreChanged += OnCriticalSymbolPropertiesAreChanged;
    }

    private async void OnCriticalSymbolPropertiesAreChanged(List<CriticalSymbolPropertiesUpdateState> states)
    {
        // Detaching first lets only one reconnect cycle run at a time. Changes raised before
        // OnReconnected subscribes again are not seen.
        _symbolRepositoryEventSource.CriticalSymbolPropertiesAreChanged -= OnCriticalSymbolPropertiesAreChanged;
        // Only the first entry is used for logging and popups, so when several symbols change at
        // once only one is named. An empty list makes First throw.
        CriticalSymbolPropertiesUpdateState updateState = states.First();
        Log(updateState);
        CreateFirstNotification(updateState).Show();
        _state = updateState;
        // Subscribed before the delay and the Reconnect call, so the authentication that ends the
        // reconnect is not missed.
        _reconnectionService.Reconnected += OnReconnected;
        TimeSpan randomTimeSpan = _randomTimeSpanService.FromZeroTo60Seconds();
        // The wait length comes from the random time span service. PublicCancellationToken.None is
        // passed, so nothing here cancels the wait.
        await _delayService.Delay(randomTimeSpan, PublicCancellationToken.None);
        _reconnectionService.Reconnect(DisconnectReason.CriticalSymbolPropertiesChanged);
    }

    private void Log(CriticalSymbolPropertiesUpdateState state)
    {
        _logger.Info(
            $@"Broker {_currentTraderAccountProvider.CurrentTraderAccount?.BrokerTitle} changed the ""{state.SymbolName}"" symbol properties. miriNex is reconnecting to apply the changes.");
    }

    private void OnReconnected()
    {
        if (_state != null)
        {
            CreateSecondNotification(_state).Show();
        }

        // Subscribing to the change event again re-arms the handler for the next cycle. This
        // handler then detaches itself, so later authentications show no popup.
        _symbolRepositoryEventSource.CriticalSymbolPropertiesAreChanged += OnCriticalSymbolPropertiesAreChanged;
        _reconnectionService.Reconnected -= OnReconnected;
    }

    private ISingleStatePopupNotification CreateFirstNotification(CriticalSymbolPropertiesUpdateState symbolNameChangedArg)
    {
        return _singleStatePopupNotificationFactory.CreateInformation(
            MobileStrings.UserSelector_Reconnecting,
            string.Format(
                MobileStrings.ReconnectingSymbolMessage,
                _currentTraderAccountProvider.CurrentTraderAccount?.BrokerTitle,
                symbolNameChangedArg.SymbolName));
    }

    private ISingleStatePopupNotification CreateSecondNotification(CriticalSymbolPropertiesUpdateState symbolNameChangedArg)
    {
        return _singleStatePopupNotificationFactory.CreateInformation(
            MobileStrings.ReconnectedTitle,
            string.Format(
                MobileStrings.ReconnectedSymbolMessage,
                _currentTraderAccountProvider.CurrentTraderAccount?.BrokerTitle,
                symbolNameChangedArg.SymbolName));
    }

    public void Dispose()
    {
        _symbolRepositoryEventSource.CriticalSymbolPropertiesAreChanged -= OnCriticalSymbolPropertiesAreChanged;
        _reconnectionService.Reconnected -= OnReconnected;
    }

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReconnectWhenCriticalSymbolPropertiesChangesService));
}
