/*
 * Creates a new PushParser for each push data passed in. Every parser gets the one time offset
 * service this factory received.
 */
using Core.Container.Attributes;
using Mobile.Domain.User;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	[Export(InstanceKind.SingleInstance, typeof(IPushParserFactory))]
	public class PushParserFactory : IPushParserFactory
	{
		private readonly IUserTimeOffsetService _timeService;

		public PushParserFactory(IUserTimeOffsetService timeService)
		{
			_timeService = timeService;
		}

		public IPushParser Create(IPushData pushData) => new PushParser(pushData, _timeService);
	}
}
