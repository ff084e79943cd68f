/*
 * Stores USA residency as a bool?, so null, true and false are three distinct states.
 */
namespace Mobile.Infrastructure.Services.UsaResidency
{
    public interface IUsaResidencyPersistenceService
    {
        bool? IsUserFromUsa { get; set; }
    }
}
