using System;

namespace Mobile.Domain.Persistence.Initialization
{
    public class LastLoggedInUserInformationMemento
    {
    }
}
