/*
 * One singleton holds the copy feature's active flag behind both a reader and a changer interface,
 * and signals each actual change.
 */
using System;

using Core.Container.Attributes;
using Core.Tools.Extensions;

using Mobile.Domain.Copy;

namespace Mobile.Infrastructure.Copy;

[Export(InstanceKind.Singleton, "Copy", typeof(ICopyActiveStatusReader), typeof(ICopyActiveStatusChanger))]
public class CopyActiveStatusService : ICopyActiveStatusReader, ICopyActiveStatusChanger
{
	private bool _isActive;

	public bool IsActive
	{
		get => _isActive;
		set
		{
			// Setting the same value returns early, so IsActiveChanged fires only on a real
			// transition.
			if (_isActive == value)
				return;

			_isActive = value;
			IsActiveChanged.Raise();
		}
	}

	public event Action? IsActiveChanged;
}
