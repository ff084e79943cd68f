using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Application;
using Mobile.Tests.Droid;
using Mobile.Tests.Views;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Xunit;

namespace Mobile.Tests.ViewModels
{
    /// <summary>A KYC section of the activation screen, as the app's container makes it.</summary>
    [Collection("Droid start")]
    public class KycSectionTests
    {
        private readonly DroidStartFixture _start;

        public KycSectionTests(DroidStartFixture start)
        {
            _start = start;
        }

        [Fact]
        public void The_details_section_with_its_fields_empty_does_not_continue()
        {
            Assert.True(_start.MainContainerBuilt);
            var details = ScreenHost.OnMainThread(() => Task.FromResult(Resolver.Instance.Resolve<IFactory<IKycProfileSectionsManager, IDetailsSectionViewModel>>()
                .Create(Resolver.Instance.Resolve<IFactory<IKycProfileSectionsManager>>().Create())));

            Assert.Equal(SectionState.Draft, details.State);
            Assert.False(ScreenHost.OnMainThread(() => Task.FromResult(details.ContinueCommand.CanExecute())));
        }
    }
}
