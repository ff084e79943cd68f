/*
 * Mirrors the trade side of an IProtection, refreshing whenever the protection raises Updated and
 * raising ValueChanged only on a real change.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.TestInstrumentation;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Context
{
	public sealed class TradeSideContext : MemoryTrackingObject, ITradeSideContext
	{
		public event Action ValueChanged;

		private readonly IProtection _protection;
		private TradeSide _tradeSide;
		
		public TradeSideContext(IProtection protection)
		{
			_protection = protection;
			_protection.Updated += Invalidate;
			// Syncs the initial side; ValueChanged fires here only if that side differs from the
			// default.
			Invalidate();
		}

		public TradeSide Value
		{
			get => _tradeSide;
			set
			{
				if (_tradeSide == value)
				{
					return;
				}

				_tradeSide = value;
				ValueChanged.Raise();
			}
		}

		private void Invalidate()
		{
			Value = _protection.TradeSide;
		}

		/// <summary>
		/// Unsubscribes from Updated; until this is called, the protection's event keeps this
		/// object reachable.
		/// </summary>
		public void Dispose()
		{
			_protection.Updated -= Invalidate;
		}
	}
}
