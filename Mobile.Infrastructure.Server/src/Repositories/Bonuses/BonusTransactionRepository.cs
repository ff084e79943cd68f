/*
 * Exposes bonus transactions by forwarding every member to an IBonusRepositoryItemsContainer: the
 * items, the loading and readiness state with their events, and the Received event. The events use
 * custom accessors, so handlers are attached to and removed from the container directly. Dispose
 * disposes the container itself, so this repository acts as its owner and the container must not
 * be used after it.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
	[Export(typeof(IBonusTransactionRepository))]
	public sealed class BonusTransactionRepository : IBonusTransactionRepository
	{
		private readonly IBonusRepositoryItemsContainer _itemsContainer;

		public BonusTransactionRepository(IBonusRepositoryItemsContainer itemsContainer)
		{
			_itemsContainer = itemsContainer;
		}

		public IRepositoryItems<IBonusTransaction> Items => _itemsContainer.Items;

		public bool IsLoading => _itemsContainer.IsLoading;

		public event Action IsLoadingChanged
		{
			add => _itemsContainer.IsLoadingChanged += value;
			remove => _itemsContainer.IsLoadingChanged -= value;
		}

		public bool IsReady => _itemsContainer.IsReady;

		public event Action IsReadyChanged
		{
			add => _itemsContainer.IsReadyChanged += value;
			remove => _itemsContainer.IsReadyChanged -= value;
		}

		public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _itemsContainer.IsReadyChangedEvent;

		public event Action<IBonusTransaction> Received
		{
			add => _itemsContainer.Received += value;
			remove => _itemsContainer.Received -= value;
		}

		public void Dispose()
		{
			_itemsContainer.Dispose();
		}
	}
}
