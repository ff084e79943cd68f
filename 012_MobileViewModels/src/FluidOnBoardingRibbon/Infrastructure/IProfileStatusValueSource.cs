
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container.Attributes;
    using global::Mobile.Domain.CId.Profile.Uncategorized;
    using global::Mobile.Domain.CId.ProfileManagement;
    using global::Mobile.Domain.ProfileManagement.Enums;
    using global::Mobile.Domain.ValueSources;
    using global::Mobile.Domain.ValueSources.Invalidation;
    using global::Mobile.Domain.ValueSources.Simple;

    public interface IProfileStatusValueSource : Mobile.Domain.ValueSources.IValueSource<Status?>
    {
    }
}
