/*
 * Adds nothing but IDisposable, so whoever obtains an instance is responsible for disposing it.
 */
using System;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    public interface IKycDialogManager : IDisposable
    {
    }
}
