/*
 * Represents a symbol category bound to an asset class, with display settings for colour,
 * expansion, default flag, name and sort order. Each guarded setter stores a changed value and
 * then calls RaisePropertyChanged, which fires the plain Updated event followed by
 * INotifyPropertyChanged. Assigning an equal value raises nothing. UpdateFrom copies another
 * category through those setters, so only the fields that differ produce notifications.
 */
using System;
using System.ComponentModel;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Symbols
{
	public class SymbolCategory : INotifyPropertyChanged, ISymbolCategory, IDomainObjectWithId
	{
		/// <summary>
		/// The argument objects are created once and shared by all instances, so raising a change
		/// allocates nothing.
		/// </summary>
		private static readonly PropertyChangedEventArgs _nameChangedArgs = new PropertyChangedEventArgs(nameof(Name));
		private static readonly PropertyChangedEventArgs _sortingNumberChangedArgs = new PropertyChangedEventArgs(nameof(SortingNumber));
		private static readonly PropertyChangedEventArgs _idChangedArgs = new PropertyChangedEventArgs(nameof(Id));
		private static readonly PropertyChangedEventArgs _isDefaultChangedArgs = new PropertyChangedEventArgs(nameof(IsDefault));
		private static readonly PropertyChangedEventArgs _expandedChangedArgs = new PropertyChangedEventArgs(nameof(Expanded));
		private static readonly PropertyChangedEventArgs _colorChangedArgs = new PropertyChangedEventArgs(nameof(Argb));
		private static readonly PropertyChangedEventArgs _assetClassChangedArgs = new PropertyChangedEventArgs(nameof(AssetClass));

		private IAssetClass _assetClass;
		private Argb _argb;
		private bool _expanded;
		private long _id;
		private bool _isDefault;
		private string _name;
		private int _sortingNumber;

		/// <summary>
		/// A null asset class throws, so AssetClass is set on every constructed instance.
		/// </summary>
		public SymbolCategory(long id, IAssetClass assetClass)
		{
			Id = id;
			AssetClass = assetClass ?? throw new Exception("Asset Class cannot be null for Symbol Category");
		}

		public event Action Updated;

		public event PropertyChangedEventHandler PropertyChanged;

		public IAssetClass AssetClass
		{
			get => _assetClass ?? throw new InvalidOperationException("Uninitialized property: AssetClass");
			private set
			{
				if (_assetClass == value)
				{
					return;
				}
				_assetClass = value;
				RaisePropertyChanged(_assetClassChangedArgs);
			}
		}

		public Argb Argb
		{
			get => _argb;
			set
			{
				if (_argb == value)
				{
					return;
				}
				_argb = value;
				RaisePropertyChanged(_colorChangedArgs);
			}
		}

		public bool Expanded
		{
			get => _expanded;
			set
			{
				if (_expanded == value)
				{
					return;
				}
				_expanded = value;
				RaisePropertyChanged(_expandedChangedArgs);
			}
		}

		public bool IsDefault
		{
			get => _isDefault;
			set
			{
				if (_isDefault == value)
				{
					return;
				}
				_isDefault = value;
				RaisePropertyChanged(_isDefaultChangedArgs);
			}
		}

		/// <summary>
		/// Plain auto-property: it raises no change events and is not copied by UpdateFrom.
		/// </summary>
		public bool IsDomEnabled { get; set; }

		public string Name
		{
			get => _name;
			set
			{
				if (_name == value)
				{
					return;
				}
				_name = value;
				RaisePropertyChanged(_nameChangedArgs);
			}
		}

		public int SortingNumber
		{
			get => _sortingNumber;
			set
			{
				if (_sortingNumber == value)
				{
					return;
				}
				_sortingNumber = value;
				RaisePropertyChanged(_sortingNumberChangedArgs);
			}
		}

		public long Id
		{
			get => _id;
			private set
			{
				if (_id == value)
				{
					return;
				}
				_id = value;
				RaisePropertyChanged(_idChangedArgs);
			}
		}

		/// <summary>
		/// Each assignment raises events only if its value differs; for example, if only Name
		/// changes, one Updated and one PropertyChanged for Name fire.
		/// </summary>
		public void UpdateFrom(ISymbolCategory other)
		{
			AssetClass = other.AssetClass;
			Argb = other.Argb;
			Expanded = other.Expanded;
			IsDefault = other.IsDefault;
			Name = other.Name;
			SortingNumber = other.SortingNumber;
			Id = Id;
		}

		/// <summary>
		/// Updated goes first, then PropertyChanged with this category as sender.
		/// </summary>
		private void RaisePropertyChanged(PropertyChangedEventArgs e)
		{
			Updated.Raise();
			PropertyChanged.Raise(this, e);
		}
	}
}
