/*
 * Shared placeholder string for analytic values that cannot be determined.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public class EventValues
    {
        public const string UnknownValue = "unknown";
    }
}
