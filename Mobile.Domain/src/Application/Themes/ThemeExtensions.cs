/*
 * Maps a Theme to a lowercase string. The URL parameter form reuses the analytic form, so both
 * give "light" or "dark", and any other value throws ArgumentOutOfRangeException.
 */
using System;

namespace Mobile.Domain.Application.Themes
{
    public static class ThemeExtensions
    {
        public static string ToUrlParameterString(this Theme theme)
        {
            return theme.ToAnalyticString();
        }

        public static string ToAnalyticString(this Theme theme)
        {
            switch (theme)
            {
                case Theme.Light:
                    return "light";
                case Theme.Dark:
                    return "dark";
                default:
                    throw new ArgumentOutOfRangeException(nameof(theme), theme, null);
            }
        }
    }
}
