/*
 * Converts between filter forms: ToMutable yields an IMutableFilter from a domain filter, and
 * ToUpdateRequest turns a mutable filter into a partial update request.
 */
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Blotter.Filter.Update;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IMutableFilterFactory
    {
        IMutableFilter ToMutable(IBlotterFilter domainFilter);

        IPartialUpdateFilterRequest ToUpdateRequest(IMutableFilter mutableFilter);
    }
}
