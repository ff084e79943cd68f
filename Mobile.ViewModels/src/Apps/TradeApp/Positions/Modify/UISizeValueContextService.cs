/*
 * Exposes the size held in a size context in whichever unit the symbol's UI size kind currently
 * selects, reading both again on every Value access.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
	[Export(InstanceKind.Prototype, "ModifyPosition", typeof(IUISizeValueContextService))]
	public sealed class UISizeValueContextService : IUISizeValueContextService
	{
		private readonly ISizeContext _sizeContext;
		private readonly IUISizeKindValueSource _sizeKindValueSource;

		public UISizeValueContextService(
			IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
			ISymbolContext symbolContext,
			ISizeContext sizeContext)
		{
			_sizeKindValueSource = sizeKindValueSourceFactory.Create(symbolContext);
			_sizeContext = sizeContext;
		}

		private Size Size => _sizeContext.Value;

		public decimal Value 
		{
			get
			{
				// For example, when the kind is Stake the getter returns Size.Stake, and if the
				// kind later changes to Volume, the next read returns Size.Volume.
				switch (_sizeKindValueSource.Value)
				{
					case UISizeKind.Volume:
						return Size.Volume;
					// Lots and DecimalUnits both map to Quantity; they are expected to differ
					// only in display.
					case UISizeKind.Lot:
					case UISizeKind.DecimalUnits:
						return Size.Quantity;
					case UISizeKind.Stake:
						return Size.Stake;
					default:
						// Any size kind other than the four handled cases throws.
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Only the value source created in the constructor is disposed; the size context is not
		/// disposed here.
		/// </summary>
		public void Dispose()
		{
			_sizeKindValueSource.Dispose();
		}
	}
}
