/*
 * Common contract for KYC profile fields: title and its style, enabled and dirty flags, validation
 * and warning state, an optional group id, two change events and Refresh.
 */
using System;
using System.ComponentModel;
using Core.Tools.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfilePropertyViewModel : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        string Title { get; }
        TitleStyle TitleStyle { get; }
        bool HasWarnings { get; }
        bool IsEnabled { get; set; }
        bool IsDirty { get; }
        bool IsDefaultValueValid { get; }
        string ErrorOrWarning { get; }
        /// <summary>
        /// Nullable, so a property may belong to no group.
        /// </summary>
        int? GroupId { get; }
        KycProfilePropertyViewModelState State { get; }
        bool IsCommonPropertyDataProvider { get; }

        event Action Changed;
        event Action HasWarningsChanged;

        void Refresh();
    }

    /// <summary>
    /// Overall field state; Normal is the default value, zero.
    /// </summary>
    public enum KycProfilePropertyViewModelState
    {
        Normal,
        Warning,
        Error,
    }

    public enum TitleStyle
    {
        Primary,
        Secondary
    }
}
