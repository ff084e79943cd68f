using System;

namespace Mobile.Domain.Time
{
    public interface IServerDateTimeRepository
    {
    }
}
