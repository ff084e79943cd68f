using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Application;
using Mobile.Tests.Apps;
using Mobile.Tests.Droid;
using Mobile.Tests.Views;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.ViewModels.Kyc.Sections.State;
using Xunit;

namespace Mobile.Tests.ViewModels
{
    /// <summary>A KYC section of the activation screen and the state it takes from its properties.</summary>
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

        [Fact]
        public void Each_section_gets_a_state_of_its_own()
        {
            // The details, questionnaire and final sections each make their state through this factory; one shared
            // state held every section a draft while any of them had a blank property.
            Assert.True(_start.MainContainerBuilt);
            var factory = Resolver.Instance.Resolve<IFactory<IAggregatedSectionStateCalculator>>();

            Assert.NotSame(factory.Create(), factory.Create());
        }

        [Fact]
        public void A_blank_property_keeps_its_section_a_draft_though_the_server_flags_it()
        {
            var section = new AggregatedSectionStateCalculator(new SectionStateCalculator());

            section.AddStateProvider(Fake.Of<IPropertyStateProvider>(("IsBlank", true), ("HasWarning", true)));

            Assert.Equal(SectionState.Draft, section.State);
        }
    }
}
