/*
 * Exposes a link string that callers can both read and assign.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public interface IFirebaseDynamicLinksSetter
    {
        string Link { get; set; }
    }
}
