/*
 * Represents one selectable language whose identity is its culture name. Equality and the hash use
 * CultureName only, so DisplayName and IsSelected never affect comparisons.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Base;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Settings.Language
{
	public class LanguageViewModel : ViewModel, IEquatable<LanguageViewModel>, ILanguageViewModel
	{
		public LanguageViewModel(string cultureName, bool isSelected = false)
		{
			CultureName = cultureName;
			// Uses the parent culture's native name, passed through Capitalize, so "fr-FR" shows
			// the neutral French name. An unknown culture name makes the CultureInfo constructor
			// throw.
			DisplayName = new CultureInfo(cultureName).Parent.NativeName.Capitalize();
			IsSelected = isSelected;
		}

		public bool Equals(LanguageViewModel other)
		{
			if (other is null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			return string.Equals(CultureName, other.CultureName);
		}

		public string DisplayName { get; }
		public string CultureName { get; }
		public bool IsSelected { get; }

		public override bool Equals(object obj)
		{
			if (obj is null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != GetType())
				return false;
			return Equals((LanguageViewModel) obj);
		}

		public override int GetHashCode()
		{
			// A null CultureName hashes to 0, matching string.Equals, which treats two nulls as
			// equal.
			return CultureName?.GetHashCode() ?? 0;
		}

		public static bool operator ==(LanguageViewModel left, LanguageViewModel right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(LanguageViewModel left, LanguageViewModel right)
		{
			return !Equals(left, right);
		}
	}
}
