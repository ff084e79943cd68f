/*
 * Pairs an array of IAutochartist results with the time they were received, and reports them
 * expired once five or more minutes have passed since then.
 */
using System;
using Mobile.Domain.Autochartist;

namespace Mobile.Infrastructure.Autochartist;

public class AutochartistCacheItem
{
	public const int CacheLifetimeInMinutes = 5;

	public AutochartistCacheItem(DateTime dateOfReceiving, IAutochartist[] autochartists)
	{
		DateOfReceiving = dateOfReceiving;
		Autochartists = autochartists;
	}

	private DateTime DateOfReceiving { get; }

	public IAutochartist[] Autochartists { get; }

	public bool IsExpired(DateTime currentDateTime)
	{
		// At exactly five minutes the item already counts as expired.
		return (currentDateTime - DateOfReceiving).TotalMinutes >= CacheLifetimeInMinutes;
	}
}
