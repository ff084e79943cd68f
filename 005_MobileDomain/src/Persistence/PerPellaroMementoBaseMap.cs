using System;

namespace Mobile.Domain.Persistence
{
    public class PerPellaroMementoBaseMap<T1, T2>
    {
    }
}
