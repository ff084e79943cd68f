using Core.Tools.Tasks;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.Droid.Infrastructure.Services
{
  /// <summary>
  /// The Android collector of the test tools: the managed collection passes of the base.
  /// </summary>
  public class DroidCollectGarbageTestToolService : CollectGarbageTestToolService
  {
    public DroidCollectGarbageTestToolService(ITaskSchedulersProvider taskSchedulersProvider)
      : base(taskSchedulersProvider)
    {
    }
  }
}
