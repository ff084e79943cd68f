using System;

namespace Mobile.Domain.Autochartist
{
    public class LoadingAutochartistResult
    {
    }
}
