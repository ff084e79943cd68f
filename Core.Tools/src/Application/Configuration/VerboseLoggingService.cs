using Core.Container.Attributes;

namespace Core.Tools.Application.Configuration
{
    /// <summary>
    /// The flag is process-wide: every instance reads and writes the same value.
    /// </summary>
    [Export(InstanceKind.Factory, typeof(IVerboseLoggingProvider), typeof(IVerboseLoggingService))]
    public class VerboseLoggingService : IVerboseLoggingService
    {
        private static volatile bool _isFullLogEnabled;

        public bool IsFullLogEnabled
        {
            get => _isFullLogEnabled;
            set => _isFullLogEnabled = value;
        }
    }
}
