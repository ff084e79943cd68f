using System;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    public interface IOpenAccountInfo
    {
    }
}
