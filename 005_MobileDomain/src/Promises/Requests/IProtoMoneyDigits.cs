using System;

namespace Mobile.Domain.Promises.Requests
{
    public interface IProtoMoneyDigits
    {
    }
}
