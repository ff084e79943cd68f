/*
 * Phone variant of the setting: it always reports false and discards any value that is set.
 */
namespace Mobile.Infrastructure.Persistence
{
    public class PhoneShowChartAtTheLeftSidePersistenceService : IShowChartAtTheLeftSidePersistenceService
    {
        public bool ShowChartAtTheLeftSide { get => false; set{} } 
    }
}
