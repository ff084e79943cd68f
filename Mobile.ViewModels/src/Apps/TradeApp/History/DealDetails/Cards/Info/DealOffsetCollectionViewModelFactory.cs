/*
 * Single shared factory that gives each new offset list the same offset view model factory.
 * Callers only pass a title and the offsets.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.DealDetails.Info;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info
{
	[Export(InstanceKind.Singleton, typeof(IDealOffsetCollectionViewModelFactory))]
	public class DealOffsetCollectionViewModelFactory : IDealOffsetCollectionViewModelFactory
	{
		private readonly IDealOffsetViewModelsFactory _dealOffsetViewModelsFactory;

		public DealOffsetCollectionViewModelFactory(IDealOffsetViewModelsFactory dealOffsetViewModelsFactory)
		{
			_dealOffsetViewModelsFactory = dealOffsetViewModelsFactory;
		}

		public IDealOffsetCollectionViewModel Create(string title, IReadOnlyCollection<IOffset> offsets)
		{
			return new DealOffsetCollectionViewModel(title, offsets, _dealOffsetViewModelsFactory);
		}
	}
}
