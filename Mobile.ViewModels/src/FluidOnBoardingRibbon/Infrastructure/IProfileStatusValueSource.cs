
/*
 * Provides a profile Status as a value source. The value is nullable, so consumers must handle the
 * case where no status is available.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container.Attributes;
    using global::Mobile.Domain.CId.ProfileManagement;
    using global::Mobile.Domain.ProfileManagement.Enums;
    using global::Mobile.Domain.ValueSources;

    public interface IProfileStatusValueSource : Mobile.Domain.ValueSources.IValueSource<Status?>
    {
    }
}
