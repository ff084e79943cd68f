/*
 * Three app themes; an unset Theme value defaults to Slate, the zero member.
 */
using System;

namespace Mobile.Domain.Application.Themes
{
    public enum Theme
    {
        Slate,
        Light,
        Dark,
    }
}
