/*
 * A PerPellaroMementoBase whose per-user and default items are LastLoggedInUserInformationMemento.
 */
using System;

namespace Mobile.Domain.Persistence.Initialization
{
    public class LastLoggedInUserInformationPerPellaroMemento : PerPellaroMementoBase<LastLoggedInUserInformationMemento>
    {
    }
}
