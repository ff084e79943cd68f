/*
 * Info card for a copy position, with preformatted strings for id, symbol, entry price, direction
 * and timestamps, plus title strings. Current quantity is the only value supplied through a
 * thread-safe value source rather than a plain string.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info
{
	public interface ICIdPositionDetailsInfoCardViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		string PositionId { get; }

		string SymbolName { get; }

		IThreadSafeValueSourceViewModel<string> CurrentQuantity { get; }

		string EntryPrice { get; }
		
		string CurrentDirection { get; }

		string CreatedTime { get; }

		string LastModifiedTime { get; }

		string CurrentQuantityTitle { get; }

		string SymbolTitle { get; }
	}
}
