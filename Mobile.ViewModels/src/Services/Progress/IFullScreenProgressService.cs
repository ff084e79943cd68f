/*
 * Shows a full-screen shade or loader, each Display call returning an IProgressItem handle;
 * visibility flags and change events report the state.
 */
using System;

namespace Mobile.ViewModels.Services.Progress
{
	public interface IFullScreenProgressService
	{
		bool IsLoaderVisible { get; }
		bool IsShadeVisible { get; }

		event Action IsLoaderVisibleChanged;
		event Action IsShadeVisibleChanged;

		IProgressItem DisplayShade();
		IProgressItem DisplayLoader();
	}
}
