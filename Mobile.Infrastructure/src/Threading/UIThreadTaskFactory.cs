/*
 * Creates a TaskFactory whose tasks run by default on the injected UIThreadTaskScheduler.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Implementation.Tasks;

namespace Mobile.Infrastructure.Threading
{
	public class UIThreadTaskFactory : System.Threading.Tasks.TaskFactory
	{
		public UIThreadTaskFactory(UIThreadTaskScheduler mainThreadTaskScheduler) : base(mainThreadTaskScheduler)
		{
		}
	}
}
