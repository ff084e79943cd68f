/*
 * View model for one bonus transaction. It holds the domain model, a thread-safe date source, the
 * bonus type, and preformatted amount and note text.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusViewModel : INotifyPropertyChanged, IDisposable
    {
        IDomainObjectWithId Model { get; }
        /// <summary>
        /// The source carries DateTime?, so the date may be null.
        /// </summary>
        IThreadSafeValueSourceViewModel<DateTime?> Date { get; }
        BonusType Type { get; }
        string AmountText { get; }
        string ExternalNote { get; }
    }
}
