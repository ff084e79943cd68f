using System;
using Core.Tools.Application.Instrumentation;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Instrumentation
{
	/// <summary>
	/// The installation's id: generated on first use and kept in the platform settings, so it stays
	/// the same across restarts.
	/// </summary>
	public class UserMachineIdProvider : IUserMachineIdProvider
	{
		private readonly object _lock = new object();
		private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;
		private string _id;

		public UserMachineIdProvider(IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
		{
			_platformSpecificSettingsStorage = platformSpecificSettingsStorage;
		}

		public string Id
		{
			get
			{
				lock (_lock)
				{
					if (_id == null)
					{
						_id = _platformSpecificSettingsStorage.GetString(PlatformSpecificSettingsKeys.MachineId);
						if (string.IsNullOrEmpty(_id))
						{
							_id = Guid.NewGuid().ToString("N");
							_platformSpecificSettingsStorage.SetString(PlatformSpecificSettingsKeys.MachineId, _id);
						}
					}

					return _id;
				}
			}
		}
	}
}
