using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    /// <summary>The exception handler of the Android app; the shared handling serves it as is.</summary>
    public class DroidMobileExceptionHandler : MobileExceptionHandler
    {
        public DroidMobileExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService)
            : base(currentDomainUnhandledExceptionService)
        {
        }
    }
}
