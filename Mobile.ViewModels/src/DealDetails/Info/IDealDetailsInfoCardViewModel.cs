/*
 * Info card of a deal's details: identifiers, status as both text and enum, the related order and
 * position, channel, label and comment, with a visibility flag for each optional group. Two offset
 * collections list the closing deals and the deals this one was closed by. Each collection is a
 * disposable view model with a title, read-only items and an emptiness flag.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DealDetails.Info
{
	public interface IDealDetailsInfoCardViewModel : IViewModel, IDisposable
	{
		string DealID { get; }
		string StatusString { get; }
		DealStatus StatusValue { get; }
		string RequestingOrder { get; }
		bool IsRequestingOrderVisible { get; }
		string ResultingPosition { get; }
		string PositionImpact { get; }
		bool IsPositionImpactVisible { get; }
		string Channel { get; }
		bool IsChannelVisible { get; }
		string Label { get; }
		string Comment { get; }
		bool AreLabelAndCommentVisible { get; }
		IDealOffsetCollectionViewModel ClosedByDealsViewModel { get; }
		IDealOffsetCollectionViewModel ClosingDealsViewModel { get; }
		bool AreClosingDealsVisible { get; }
		bool AreClosedByDealsVisible { get; }
	}

	public interface IDealOffsetCollectionViewModel : IViewModel, IDisposable
	{
		string Title { get; }
		IReadOnlyCollection<IDealOffsetViewModel> OffsetViewModels { get; }
		bool IsEmpty { get; }
	}
}
