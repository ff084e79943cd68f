using System;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    public interface IKycProfileDatePropertyViewModel : IKycProfileEditablePropertyViewModel<DateTime?>
    {
        // ReSharper disable once MemberCanBePrivate.Global - for MinAge compare with value
        string TextValue { get; }
        /// <summary>
        /// Not nullable while Value is DateTime?, so a default date exists even when Value is null.
        /// </summary>
        DateTime DefaultValue { get; }
    }
}
