using System;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IPartialUpdateRequestToBlotterFilterTranslator
    {
        /// <summary>The current filter with the parts the request carries replaced.</summary>
        IBlotterFilter Translate(IBlotterFilter currentFilter, IPartialUpdateFilterRequest request);
    }
}
