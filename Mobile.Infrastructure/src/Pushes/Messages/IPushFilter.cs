/*
 * Decides whether a raw push payload matches this filter.
 */
namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushFilter
    {
        bool Matches(IPushData pushData);
    }
}
