/*
 * Lets callers signal through RaiseDownloadList that subscribers must download the new BPA list.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Connection.NewBpa
{
    public class NewBpaEventSource : INewBpaEventSource
    {
        public event Action DownloadListRequired;

        public void RaiseDownloadList()
        {
            DownloadListRequired.Raise();
        }
    }
}
