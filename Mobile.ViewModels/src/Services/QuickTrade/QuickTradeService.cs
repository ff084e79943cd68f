using System;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>
    /// Quick trade switch and mode, kept in the memento. Changes raise their event only when the
    /// value really changes.
    /// </summary>
    public class QuickTradeService : IQuickTradeService
    {
        private readonly QuickTradeServiceMemento _memento;

        public QuickTradeService(QuickTradeServiceMemento memento)
        {
            _memento = memento;
        }

        public bool IsQuickTradeEnabled
        {
            get => _memento.IsQuickTradeEnabled;
            set
            {
                if (_memento.IsQuickTradeEnabled == value)
                {
                    return;
                }

                _memento.IsQuickTradeEnabled = value;
                IsQuickTradeModeEnabledChanged.Raise();
            }
        }

        /// <summary>
        /// No broker or account setting restricts quick trade in this build, so both stay allowed
        /// and their change events are never raised.
        /// </summary>
        public bool IsQuickTradeModeAllowed => true;

        public bool IsQuickTradeProtectionAllowed => true;

        public QuickTradeMode Mode
        {
            get => _memento.Mode;
            set
            {
                if (_memento.Mode == value)
                {
                    return;
                }

                _memento.Mode = value;
                ModeChanged.Raise();
            }
        }

        public event Action IsQuickTradeModeEnabledChanged;
        public event Action IsQuickTradeModeAllowedChanged;
        public event Action IsQuickTradeProtectionAllowedChanged;
        public event Action ModeChanged;
    }
}
