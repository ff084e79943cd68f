using System;

namespace Mobile.Domain.Repositories.Deals
{
    public interface IDealRequestStartTimeProvider
    {
    }
}
