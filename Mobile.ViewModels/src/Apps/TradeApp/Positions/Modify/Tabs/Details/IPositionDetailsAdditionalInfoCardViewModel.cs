/*
 * Declares the additional-info card in position details. Its label, channel and comment texts are
 * read-only, while channel visibility can be set from outside.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsAdditionalInfoCardViewModel : IViewModel, IDisposable
    {
        string Label { get; }
        string Channel { get; }
        string Comment { get; }
        bool IsChannelVisible { get; set; }
    }
}
