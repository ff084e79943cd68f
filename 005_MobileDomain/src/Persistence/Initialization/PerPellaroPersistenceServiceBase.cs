using System;

namespace Mobile.Domain.Persistence.Initialization
{
    public class PerPellaroPersistenceServiceBase<T>
    {
    }
}
