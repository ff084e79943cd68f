using System;

namespace Mobile.Domain.Persistence
{
    public class PerPellaroMementoBase<T>
    {
    }
}
