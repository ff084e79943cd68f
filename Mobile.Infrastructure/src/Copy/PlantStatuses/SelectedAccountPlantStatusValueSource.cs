/*
 * Tracks the plant status of the currently selected account as a main-thread value source.
 * Construction and each change of the selected account start a new lookup through the plant status
 * provider. The result is stored and listeners are told through invalidation. No selected account,
 * cancellation or a missing status all set the value to null.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Infrastructure.Copy.PlantStatuses;

[Export(InstanceKind = InstanceKind.Instance, ScopeTag = "Copy", ExportedType = typeof(ISelectedAccountPlantStatusValueSource))]
public class SelectedAccountPlantStatusValueSource : AbstractValueSource<PlantStatus?>, ISelectedAccountPlantStatusValueSource, IDisposable
{
    private readonly IPrivateCancellationToken _instanceCancellationToken;
    private readonly IPlantStatusProvider _plantStatusProvider;
    private readonly ISelectedAccountProvider _selectedAccountProvider;
    private PlantStatus? _value;
    /// <summary>
    /// Counts started lookups, so a lookup can tell whether a newer one began while it was
    /// awaiting.
    /// </summary>
    private int _requestVersion;

    public SelectedAccountPlantStatusValueSource(ISelectedAccountProvider selectedAccountProvider,
        IPlantStatusProvider plantStatusProvider, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        : base(Core.Tools.Threading.ThreadKind.MainThread)
    {
        _selectedAccountProvider = selectedAccountProvider;
        _plantStatusProvider = plantStatusProvider;
        _instanceCancellationToken = privateCancellationTokenFactory.Create();
        _selectedAccountProvider.SelectedAccountChanged += CalculateValueAsync;
        CalculateValueAsync();
    }

    public override PlantStatus? Value => _value;

    private async void CalculateValueAsync()
    {
        var requestVersion = ++_requestVersion;

        if (_selectedAccountProvider.SelectedAccount == null)
        {
            _value = null;
            // Every path that sets the value ends in Invalidate, so listeners re-read Value even when it becomes null.
            Invalidate();
            return;
        }

        var plantStatus = await _plantStatusProvider.GetPlantStatusAsync(_selectedAccountProvider.SelectedAccount.PlantId,
            _instanceCancellationToken.PublicToken).HandleCancellationForValueTypeResult();

        // Drops stale results. If the account changed during the await, say this is lookup 3 and
        // the counter is now 4, lookup 4 owns the value and this one exits without touching it.
        if (requestVersion != _requestVersion)
        {
            return;
        }

        if (_instanceCancellationToken.IsCanceled || !plantStatus.HasValue)
        {
            _value = null;
            Invalidate();
            return;
        }

        _value = plantStatus;
        Invalidate();
    }

    public void Dispose()
    {
        _selectedAccountProvider.SelectedAccountChanged -= CalculateValueAsync;
        // Cancelling the instance token ends any pending lookup. A lookup that finishes afterwards
        // still sets the value to null and invalidates if it is the latest.
        _instanceCancellationToken.Cancel();
    }
}
