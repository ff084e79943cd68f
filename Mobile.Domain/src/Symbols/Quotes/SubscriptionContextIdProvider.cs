/*
 * Holds the counter that marks the current subscription context, starting at 0. Increase moves it
 * forward and wraps from int.MaxValue to 0, so it never reaches -1, the invalid id.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Symbols.Quotes
{
	[Export(InstanceKind.InstancePerContext, typeof(ISubscriptionContextIdProvider))]
	public class SubscriptionContextIdProvider : ISubscriptionContextIdProvider
	{
		private const int INVALID_CONTEXT_ID = -1;

		private int _currentContextId;

		public int GetContextId()
		{
            return _currentContextId;
		}

		public int GetInvalidContextId()
		{
		    return INVALID_CONTEXT_ID;
		}

		public void Increase()
		{
			if (_currentContextId == int.MaxValue)
			{
				_currentContextId = 0;
			}
			else
			{
				_currentContextId++;
			}
		}
	}
}
