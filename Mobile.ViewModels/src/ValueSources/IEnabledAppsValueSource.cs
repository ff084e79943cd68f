/*
 * Value source whose value is the read-only collection of enabled app kinds.
 */
using Mobile.Domain.Services.App;
using System.Collections.Generic;

namespace Mobile.ViewModels.ValueSources
{
    public interface IEnabledAppsValueSource : Mobile.Domain.ValueSources.IValueSource<IReadOnlyCollection<AppKind>>
    {
    }
}
