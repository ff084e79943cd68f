using Mobile.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidDeviceInfoProvider : IDeviceInfoProvider
    {
        public AppMode AppMode => AppMode.miriNex;
    }
}
