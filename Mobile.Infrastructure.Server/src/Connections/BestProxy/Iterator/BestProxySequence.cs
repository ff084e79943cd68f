/*
 * Enumerates proxies one at a time in the order a sort strategy gives, skipping any proxy whose
 * address key has already been returned. Each GetEnumerator call makes a new enumerator with its
 * own set of used keys, so separate enumerations do not affect each other. Every MoveNext sorts
 * the whole collection again and takes the first unused entry. Any change in the order the
 * strategy returns therefore takes effect between steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.Server;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Iterator
{
	public sealed class BestProxySequence : IEnumerable<IProxyInfo>
	{
		private readonly IReadOnlyCollection<IProxyInfo> _proxyConfigurationProxyInfos;
		private readonly IProxyListSortStrategy _proxyListSortStrategy;
		
		public BestProxySequence(IReadOnlyCollection<IProxyInfo> proxyInfos, IProxyListSortStrategy proxyListSortStrategy)
		{
			_proxyConfigurationProxyInfos = proxyInfos;
			_proxyListSortStrategy = proxyListSortStrategy;
		}

		public IEnumerator<IProxyInfo> GetEnumerator()
		{
			return new BestProxyListEnumerator(_proxyListSortStrategy, _proxyConfigurationProxyInfos);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private class BestProxyListEnumerator : IEnumerator<IProxyInfo>
		{
			private readonly IReadOnlyCollection<IProxyInfo> _proxyInfos;
			private readonly IProxyListSortStrategy _sortStrategy;
			private IProxyInfo? _current;
			private bool _disposed;
			/// <summary>
			/// Holds the address keys already returned, as produced by GetHostName. When two
			/// entries share a key, only the first one in sort order is ever yielded.
			/// </summary>
			private readonly HashSet<string> _usedProxies = new();

			public BestProxyListEnumerator(IProxyListSortStrategy sortStrategy, IReadOnlyCollection<IProxyInfo> proxyInfos)
			{
				_sortStrategy = sortStrategy;
				_proxyInfos = proxyInfos;
			}

			public bool MoveNext()
			{
				ThrowIfDisposed();
				return TryGetNextProxy();
			}

			public void Reset()
			{
				ThrowIfDisposed();
				// With the used keys cleared, the next MoveNext starts again from the first entry
				// in sort order.
				_usedProxies.Clear();
				_current = null;
			}

			public IProxyInfo Current
			{
				get
				{
					ThrowIfDisposed();
					// _current is null before the first MoveNext and after MoveNext has returned
					// false.
					return _current.NotNull();
				}
			}

			object? IEnumerator.Current => Current;

			private static string GetHostName(IProxyInfo? proxyInfo)
			{
				if (proxyInfo is null)
				{
					throw new NullReferenceException("_current is null");
				}

				if (proxyInfo.UseIPAddress)
				{
					return proxyInfo.IPAddress ?? throw new ArgumentException("current address doesn't have ip");
				}

				if (proxyInfo.HostName.HasChars())
				{
					return proxyInfo.HostName;
				}

				return proxyInfo.IPAddress ?? throw new ArgumentException("current address doesn't have ip or hostname");
			}

			private bool TryGetNextProxy()
			{
				// Each call sorts again and scans from the start, so enumerating n distinct
				// proxies takes n+1 sorts. GetHostName runs on each scanned entry and throws for
				// one without a usable address.
				_current = GetSorted(_proxyInfos)
					.FirstOrDefault(info => !_usedProxies.Contains(GetHostName(info)));

				if (_current is null)
				{
					return false;
				}

				// Recording the key here is what stops the same proxy from being returned by the
				// next MoveNext.
				_usedProxies.Add(GetHostName(_current));
				return true;
			}

			private IEnumerable<IProxyInfo> GetSorted(IReadOnlyCollection<IProxyInfo> proxyInfo)
			{
				return _sortStrategy.Sort(proxyInfo);
			}

			private void ThrowIfDisposed()
			{
				if (_disposed)
				{
					throw new ObjectDisposedException(nameof(BestProxyListEnumerator));
				}
			}

			/// <summary>
			/// A second Dispose does nothing. After the first, MoveNext, Reset and Current all
			/// throw ObjectDisposedException.
			/// </summary>
			public void Dispose()
			{
				if (_disposed)
				{
					return;
				}

				_disposed = true;
				_usedProxies.Clear();
				_current = null;
			}
		}
	}
}
