/*
 * Value source holding an asset class trading mode, named for the choice between lots and units.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ILotsOrUnitsValueSource : Mobile.Domain.ValueSources.IValueSource<AssetClassTradingMode>
    {
    }
}
