using System;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Stands for a server feed item of a kind this app cannot show, keeping its id and time so the
	/// blotter order stays right.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IUnknownBlotterItemFactory))]
	public class UnknownBlotterItemFactory : IUnknownBlotterItemFactory
	{
		public IUnknownBlotterItem Create(ProtoBlotterItem protoBlotterItem)
		{
			return new UnknownBlotterItem(protoBlotterItem.ItemId,
				UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
				protoBlotterItem.ItemType.ToString());
		}

		private sealed class UnknownBlotterItem : IUnknownBlotterItem
		{
			public UnknownBlotterItem(long itemId, DateTime utcItemTime, string analyticItemType)
			{
				DynamicAndNotUniqueId = itemId;
				UtcItemTime = utcItemTime;
				AnalyticItemType = analyticItemType;
			}

			public long? DynamicAndNotUniqueId { get; }

			public BlotterItemType ItemType => BlotterItemType.Unknown;

			public string AnalyticItemType { get; }

			public DateTime UtcItemTime { get; }
		}
	}
}
