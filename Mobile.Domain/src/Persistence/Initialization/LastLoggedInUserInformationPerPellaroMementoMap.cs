namespace Mobile.Domain.Persistence.Initialization
{
    /// <summary>
    /// Map for the per-PellaRo memento; all mapping comes from the base map.
    /// </summary>
    public class LastLoggedInUserInformationPerPellaroMementoMap
        : PerPellaroMementoBaseMap<LastLoggedInUserInformationPerPellaroMemento, LastLoggedInUserInformationMemento>
    {
    }
}
