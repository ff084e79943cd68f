/*
 * Create returns a new CurrentBarUIThreadService each time, even though the factory itself is a
 * single instance.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
	[Export(InstanceKind.SingleInstance, typeof(ICurrentBarUIThreadServiceFactory))]
	public sealed class CurrentBarUIThreadServiceFactory : ICurrentBarUIThreadServiceFactory
	{
		public ICurrentBarUIThreadService Create()
		{
			return new CurrentBarUIThreadService();
		}
	}
}
