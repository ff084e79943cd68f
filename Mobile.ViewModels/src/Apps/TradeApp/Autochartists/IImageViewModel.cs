/*
 * Exposes image bytes and supports async initialization and disposal.
 */
using System;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
	public interface IImageViewModel : IAsyncInitialization, IDisposable
	{
		byte[] Image { get; }
	}
}
