/*
 * Tracks how far the copy feature's startup data has loaded, as an ordered status that advances
 * one step per update. The constructor subscribes to the communicator's readiness changes and
 * computes an initial status. The three Set...Loaded methods raise a flag and re-run the same
 * update. Whenever the communicator is not ready, the status drops back to NotReady and the flags
 * are cleared, so loading must be signalled again. WaitForStatus lets callers await any status at
 * or above a target.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Copy;

using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Copy;

[Export(
	InstanceKind.Singleton,
	"Copy",
	typeof(ICopyAvailableRequestsStatusReader),
	typeof(ICopyAvailableRequestsStatusService))]
public class CopyAvailableRequestsStatusService : ICopyAvailableRequestsStatusService, ICopyAvailableRequestsStatusReader, IDisposable
{
	private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyAvailableRequestsStatusService));

	private readonly ICIdCommunicator _cIdCommunicator;
	private bool _filteredStrategiesLoaded;
	private bool _followersLoaded;
	private bool _plantStatusListLoaded;
	private AvailableStatus _status;

	public CopyAvailableRequestsStatusService(ICIdCommunicator cIdCommunicator)
	{
		_cIdCommunicator = cIdCommunicator;
		_cIdCommunicator.IsReadyChanged += UpdateStatus;
		UpdateStatus();
	}

	public AvailableStatus Status
	{
		get => _status;
		private set
		{
			if (_status == value)
			{
				return;
			}

			_status = value;
			StatusChanged?.Invoke();
		}
	}

	public event Action? StatusChanged;

	public async Task WaitForStatus(AvailableStatus status, CancellationToken cancellationToken)
	{
		// RunContinuationsAsynchronously keeps the awaiting caller's continuation off the thread
		// that raises StatusChanged, so it does not run inside the Status setter.
		var reached = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		void OnStatusChanged()
		{
			// The >= check relies on the enum's declared order: waiting for CommunicatorReady also
			// completes when the status is already FilteredStrategiesLoaded.
			if (Status >= status)
			{
				reached.TrySetResult(true);
			}
		}

		StatusChanged += OnStatusChanged;
		try
		{
			// The handler is subscribed before this first check. A status that is already reached
			// completes at once, and a change between subscribing and checking is not lost.
			OnStatusChanged();
			using (cancellationToken.Register(() => reached.TrySetCanceled(cancellationToken)))
			{
				await reached.Task.ConfigureAwait(false);
			}
		}
		finally
		{
			StatusChanged -= OnStatusChanged;
		}
	}

	public void SetFilteredStrategiesLoaded()
	{
		_filteredStrategiesLoaded = true;
		UpdateStatus();
		_logger.Info($"Filtered strategies are loaded, Status = {Status}");
	}

	public void SetFollowersLoaded()
	{
		_followersLoaded = true;
		UpdateStatus();
		_logger.Info($"Followers are loaded, Status = {Status}");
	}

	public void SetPlantStatusesLoaded()
	{
		_plantStatusListLoaded = true;
		UpdateStatus();
		_logger.Info($"Plant statuses are loaded, Status = {Status}");
	}

	private void UpdateStatus()
	{
		if (_cIdCommunicator.IsNotReady())
		{
			Status = AvailableStatus.NotReady;
			ClearFlags();
			return;
		}

		// Each call advances at most one step. If all three flags are set while the status is
		// CommunicatorReady, one call moves it to FilteredStrategiesLoaded. Only the next
		// UpdateStatus reaches FollowersAndPlantStatusListLoaded.
		switch (Status)
		{
			case AvailableStatus.NotReady:
				if (_cIdCommunicator.IsReady)
				{
					Status = AvailableStatus.CommunicatorReady;
				}

				break;
			case AvailableStatus.CommunicatorReady:
				if (_filteredStrategiesLoaded)
				{
					Status = AvailableStatus.FilteredStrategiesLoaded;
				}

				break;
			case AvailableStatus.FilteredStrategiesLoaded:
				if (_followersLoaded && _plantStatusListLoaded)
				{
					Status = AvailableStatus.FollowersAndPlantStatusListLoaded;
				}

				break;
			// The final status, or any other value, has nothing left to advance to.
			default:
				return;
		}
	}

	private void ClearFlags()
	{
		_filteredStrategiesLoaded = false;
		_followersLoaded = false;
		_plantStatusListLoaded = false;
		_logger.Info($"All flags are cleared, Status = {Status}");
	}

	public void Dispose()
	{
		// Unhooks from the communicator so its readiness changes stop driving this instance.
		_cIdCommunicator.IsReadyChanged -= UpdateStatus;
	}
}
