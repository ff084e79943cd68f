/*
 * Names a DigitsInfo value source under its own view-model interface.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Controls.Base
{
    public interface IDigitsInfoValueSource : Mobile.Domain.ValueSources.IValueSource<DigitsInfo>
    {
    }
}
