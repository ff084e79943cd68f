using System;

namespace Mobile.Domain.CId.Storage
{
    public class GetObjectResult<T>
    {
    }
}
