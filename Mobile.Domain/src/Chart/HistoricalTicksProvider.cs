/*
 * Collects at least a requested number of historical ticks ending at a given time by asking a TCP
 * tick provider for ever-wider windows that reach back from the earliest tick received so far.
 * GetTickData begins with a one-hour window. Each Loaded callback prepends its batch, moves the
 * end just before that batch's earliest tick, and doubles the window. This repeats until enough
 * ticks have arrived or the window would reach two weeks, and then Loaded is raised once with
 * every tick gathered. StopLoading detaches the success callback, and its flag mutes the error
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.TickData;

namespace Mobile.Domain.Chart;

[Export(InstanceKind.Transient, typeof(IHistoricalTicksProvider))]
public class HistoricalTicksProvider : IHistoricalTicksProvider
{
	private readonly IFactory<IGetTickDataViaTcpProvider> _getTickDataViaTcpProviderFactory;

	private readonly List<ITickData> _tickDataList;

	private readonly TimeSpan _twoWeeksTimeSpan = TimeSpan.FromDays(14.0);

	private DateTime _earliestDateTimeFromTcp;

	private IGetTickDataViaTcpProvider _getTickDataViaTcpProvider;

	/// <summary>
	/// A struct copy, so the quantity and end time that the callbacks change live only in this
	/// field and not in the caller's value.
	/// </summary>
	private LoadTickDataTask _loadTask;

	private DateTime _startDateTime;

	/// <summary>
	/// Exponent of the next window in hours; it starts at 1, so the second request spans 2 hours.
	/// </summary>
	private int _multiplier = 1;

	private bool _isStopped;

	public event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;

	public HistoricalTicksProvider(IFactory<IGetTickDataViaTcpProvider> getTickDataViaTcpProviderFactory)
	{
		_getTickDataViaTcpProviderFactory = getTickDataViaTcpProviderFactory;
		_tickDataList = new List<ITickData>();
	}

	public void StopLoading()
	{
		_isStopped = true;
		if (_getTickDataViaTcpProvider != null)
		{
			_getTickDataViaTcpProvider.Loaded -= OnTcpProviderTickDataLoaded;
		}
	}

	/// <summary>
	/// Example: 1000 ticks ending at 12:00 first asks for 11:00 to 12:00; if 300 ticks arrive and
	/// the earliest is at 11:05, 700 remain and the next request covers 2 hours ending at
	/// 11:04:59.999.
	/// </summary>
	public void GetTickData(LoadTickDataTask task)
	{
		task.TicksMinimumQuantity = Math.Abs(task.TicksMinimumQuantity);
		_isStopped = false;
		_loadTask = task;
		_earliestDateTimeFromTcp = _loadTask.EndDateTime;
		_startDateTime = _loadTask.EndDateTime.AddHours(-1.0);
		LoadViaTcp();
	}

	private void LoadViaTcp()
	{
		_getTickDataViaTcpProvider = _getTickDataViaTcpProviderFactory.Create();
		_getTickDataViaTcpProvider.Loaded += OnTcpProviderTickDataLoaded;
		// On a loading error, the ticks gathered so far are reported with the current window
		// start, unless StopLoading has been called.
		_getTickDataViaTcpProvider.LoadingError += delegate
		{
			if (!_isStopped)
			{
				Loaded.Raise(this, _tickDataList.ToArray(), _startDateTime);
			}
		};
		_getTickDataViaTcpProvider.GetTickData(_startDateTime, _loadTask.EndDateTime, _loadTask.Symbol, _loadTask.QuoteType);
	}

	private void OnTcpProviderTickDataLoaded(IGetTickDataViaTcpProvider tickDataProvider, ITickData[] tickData)
	{
		_loadTask.TicksMinimumQuantity -= tickData.Length;
		TickDataProcessing(tickData);
		int exponent = _multiplier;
		// Windows grow 2, 4, 8 and up to 256 hours; the next value, 512, exceeds the 336 hours in
		// two weeks, so loading ends there even if ticks are still short.
		_multiplier = checked(exponent + 1);
		double windowHours = Math.Pow(2.0, exponent);
		if (_loadTask.TicksMinimumQuantity > 0 && _twoWeeksTimeSpan > TimeSpan.FromHours(windowHours))
		{
			_startDateTime = _loadTask.EndDateTime.AddHours(-windowHours);
			_getTickDataViaTcpProvider.GetTickData(_startDateTime, _loadTask.EndDateTime, _loadTask.Symbol, _loadTask.QuoteType);
		}
		else
		{
			Loaded.Raise(this, _tickDataList.ToArray(), _startDateTime);
		}
	}

	private void TickDataProcessing(ITickData[] tickData)
	{
		if (tickData.Any())
		{
			// One millisecond before the earliest tick, so the next window does not return ticks
			// that are already stored.
			_loadTask.EndDateTime = tickData.Min((ITickData data) => data.DateTime).AddMilliseconds(-1.0);
			_earliestDateTimeFromTcp = _loadTask.EndDateTime;
			AddHistoricalData(tickData);
		}
		else
		{
			// On an empty batch the end moves back to the window start, so the next, wider window
			// covers only earlier time.
			_loadTask.EndDateTime = _startDateTime;
		}
	}

	private void AddHistoricalData(IEnumerable<ITickData> tickData)
	{
		// Inserting at the front keeps the list oldest first, because each batch is older than
		// every batch before it.
		_tickDataList.InsertRange(0, tickData);
	}
}
