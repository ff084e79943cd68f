/*
 * Contract for turning a shared attachment URI into a file, or into null when no file can be
 * produced.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Services.Files;
using System;
using System.Collections.Generic;
using System.IO;

namespace Mobile.Domain.Chat.Attachments
{
    public interface ISharedAttachmentReader
    {
        IFile? GetFile(string uri);
    }
}
