/*
 * Supplies the fixed five-second wait that each UnsubscribeTimer uses before raising its tick.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Domain.Symbols.Quotes
{
    [Export(InstanceKind.Singleton, typeof(IUnsubscriptionDelayService))]
	public class UnsubscriptionDelayService : IUnsubscriptionDelayService
    {
		public TimeSpan Delay => 5.Seconds();
    }
}
