/*
 * Computes one title view type from two inputs, the connection status and the top page ignoring
 * dialogs. It recomputes whenever either input signals a change. The result is cached, and
 * TypeChanged fires only when a recomputed value differs, so listeners see no repeated notices.
 */
using System;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// What the action bar's title slot shows: a connection notice while connecting, else the symbol or
    /// account selector of the top page, else its plain title.
    /// </summary>
    public class TitleViewTypeProvider : ITitleViewTypeProvider, IDisposable
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly IConnectionStatusTypeValueSource _connectionStatusTypeValueSource;
        private TitleViewType _currentType;

        public TitleViewTypeProvider(ITopViewModelService topViewModelService,
            IConnectionStatusTypeValueSource connectionStatusTypeValueSource)
        {
            _topViewModelService = topViewModelService;
            _connectionStatusTypeValueSource = connectionStatusTypeValueSource;

            _topViewModelService.NavigatableViewModelExceptDialogsChanged += Update;
            _connectionStatusTypeValueSource.Invalidated += Update;
            // Set directly rather than through Update, so construction never raises TypeChanged.
            _currentType = Calculate();
        }

        public TitleViewType CurrentType => _currentType;

        public event Action TypeChanged;

        private TitleViewType Calculate()
        {
            // The connection state takes priority over the page: while connecting or waiting for
            // network, the notice shows whatever page is on top. Any other status falls through to
            // the page checks.
            switch (_connectionStatusTypeValueSource.Value)
            {
                case ConnectionStatusType.Connecting:
                    return TitleViewType.ConnectionNotificationConnecting;
                case ConnectionStatusType.WaitingForNetwork:
                    return TitleViewType.ConnectionNotificationWaitingForNetwork;
            }

            var topViewModel = _topViewModelService.NavigatableViewModelExceptDialogs;
            // The symbol selector wins over the account selector when a page implements both.
            // Having no page at all gives PlainText.
            if (topViewModel is ISymbolSelectorProvider)
            {
                return TitleViewType.SymbolSelector;
            }

            return topViewModel is IAccountSelectorProvider ? TitleViewType.AccountSelector : TitleViewType.PlainText;
        }

        private void Update()
        {
            var type = Calculate();
            if (type == _currentType)
            {
                return;
            }

            _currentType = type;
            TypeChanged.Raise();
        }

        public void Dispose()
        {
            _topViewModelService.NavigatableViewModelExceptDialogsChanged -= Update;
            _connectionStatusTypeValueSource.Invalidated -= Update;
        }
    }
}
