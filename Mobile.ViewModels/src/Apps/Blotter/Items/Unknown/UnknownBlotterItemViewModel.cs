using Core.Container.Attributes;
using System;
using Core.Protobuf.Blotter;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Unknown
{
    /// <summary>
    /// Card for a feed item this client has no card for.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IUnknownBlotterItemViewModel))]
    public sealed class UnknownBlotterItemViewModel : BlotterItemViewModelBase, IUnknownBlotterItemViewModel
    {
        public UnknownBlotterItemViewModel(IBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            // The analytic type is the server's item type as text: its name, or its number when
            // this client does not know it.
            ProtocolEventType = Enum.TryParse(item.AnalyticItemType, out ProtoBlotterItemType protocolEventType) ? (long)protocolEventType : -1;
        }

        public long ProtocolEventType { get; }
    }
}
