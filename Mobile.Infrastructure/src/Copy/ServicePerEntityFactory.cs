/*
 * Shares one service instance per entity key among many callers by giving each caller its own
 * proxy. Create reuses or builds the service for the entity's key, then wraps it in a new proxy
 * whose dispose action is DisposeServiceIfNeeded. The underlying service is disposed only when the
 * last proxy for that key is released. The constructor and Create assert they run on the main
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Core.Tools.Threading.Asserts;

namespace Mobile.Infrastructure.Copy;

[Obsolete("Use ReferenceCounter instead. See SymbolStatusOptimizedValueSourceFactory as example")]
public abstract class ServicePerEntityFactory<TEntity, TEntityKey, TService, TServiceProxy>
		where TEntity : class
		where TEntityKey : struct
		where TService : class, IDisposable
		where TServiceProxy : class, TService, IDisposable
{
	/// <summary>
	/// Holds one live service per key. An entry is added on the first Create for that key and
	/// removed when its last proxy goes away.
	/// </summary>
	private readonly Dictionary<TEntityKey, TService> _entityKeyServiceMap
			= new Dictionary<TEntityKey, TService>();

	/// <summary>
	/// Holds every proxy handed out and not yet disposed, and acts as the usage count for each key.
	/// </summary>
	private readonly List<TServiceProxy> _proxyInstances = new List<TServiceProxy>();

	protected ServicePerEntityFactory()
	{
		ThreadAssert.IsMain();
	}

	protected abstract TService CreateService(TEntity entity);

	protected abstract TEntity GetEntityByProxy(TServiceProxy serviceProxy);

	protected abstract TEntityKey GetEntityKey(TEntity entity);

	protected abstract TServiceProxy CreateServiceProxy(
		TEntity entity, TService service, Action<TServiceProxy> disposeAction);

	public TService Create(TEntity entity)
	{
		ThreadAssert.IsMain();
		var service = CreateServiceIfNeeded(entity);

		var serviceProxy = CreateServiceProxy(entity, service, DisposeServiceIfNeeded);
		_proxyInstances.Add(serviceProxy);

		return serviceProxy;
	}

	private TService CreateServiceIfNeeded(TEntity entity)
	{
		var entityId = GetEntityKey(entity);
		if (_entityKeyServiceMap.TryGetValue(entityId, out var service))
		{
			return service;
		}

		service = CreateService(entity);
		_entityKeyServiceMap.Add(entityId, service);
		return service;
	}

	private void DisposeServiceIfNeeded(TServiceProxy serviceProxy)
	{
		var entity = GetEntityByProxy(serviceProxy);
		var entityId = GetEntityKey(entity);
		// The proxy is removed first so the check below counts only other proxies. With two
		// proxies for key 5, disposing the first finds the second and returns. Disposing the
		// second finds none, so the service is disposed.
		_proxyInstances.Remove(serviceProxy);

		// do not dispose if service has another usage(s)
		if (_proxyInstances.Any(p => GetEntityKey(GetEntityByProxy(p)).Equals(entityId)))
		{
			return;
		}

		if (_entityKeyServiceMap.TryGetValue(entityId, out var service))
		{
			_entityKeyServiceMap.Remove(entityId);
			service.Dispose();
		}
	}
}
