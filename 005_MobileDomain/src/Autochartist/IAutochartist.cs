using System;

namespace Mobile.Domain.Autochartist
{
    public interface IAutochartist
    {
    }
}
