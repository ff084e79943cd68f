/*
 * Contract for a repository of uploaded compressed images; it declares no members.
 */
using System;

namespace Mobile.Domain.Chat.Attachments
{
    public interface IUploadedCompressedImageRepository
    {
    }
}
