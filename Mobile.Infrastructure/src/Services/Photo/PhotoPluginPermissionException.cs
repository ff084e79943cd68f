/*
 * Signals a denied photo permission and carries only a message.
 */
using System;

namespace Mobile.Infrastructure.Services.Photo
{
    public class PhotoPluginPermissionException : Exception
    {
        public PhotoPluginPermissionException(string message) : base(message)
        {
        }
    }
}
