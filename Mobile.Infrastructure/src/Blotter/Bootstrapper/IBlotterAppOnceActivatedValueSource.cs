/*
 * Boolean value source declaring nothing beyond IValueSource<bool>.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    public interface IBlotterAppOnceActivatedValueSource : IValueSource<bool>
    {
    }
}
