/*
 * Two ways an image can be scaled: to a fixed size or by ratio.
 */
using System;

namespace Mobile.Domain.Chat.Attachments
{
    public enum ImageScaleType
    {
        FixedSize,
        Ratio,
    }
}
