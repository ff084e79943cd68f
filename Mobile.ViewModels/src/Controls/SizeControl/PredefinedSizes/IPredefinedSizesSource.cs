/*
 * Value source whose value is a sequence of predefined size items.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizesSource : Mobile.Domain.ValueSources.IValueSource<IEnumerable<SizeControlItem>>
    {
    }
}
