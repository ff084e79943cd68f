using System;

namespace Mobile.Domain.Application.Themes
{
    public interface IThemeProvider
    {
    }
}
