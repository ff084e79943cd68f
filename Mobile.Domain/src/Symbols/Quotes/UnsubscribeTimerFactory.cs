/*
 * A singleton that creates an UnsubscribeTimer for a given value. Every timer it makes shares the
 * same timer factory and delay service, so all of them wait the delay that service supplies.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Domain.Symbols.Quotes
{
	[Export(InstanceKind.Singleton, typeof(IUnsubscribeTimerFactory))]
	public class UnsubscribeTimerFactory : IUnsubscribeTimerFactory
	{
		private readonly IUnsubscriptionDelayService _delayService;
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

		public UnsubscribeTimerFactory(IPowerConsumingMainThreadTimerFactory timerFactory, IUnsubscriptionDelayService delayService)
		{
			_timerFactory = timerFactory;
			_delayService = delayService;
		}
		
		public IUnsubscribeTimer<T> Create<T>(T symbol)
		{
			return new UnsubscribeTimer<T>(symbol, _timerFactory, _delayService);
		}
	}
}
