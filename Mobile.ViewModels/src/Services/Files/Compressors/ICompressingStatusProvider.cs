/*
 * Shared processing flag with a public setter; IsProcessingChanged signals each change.
 */
using Mobile.Domain.Services.Files;
using System;

namespace Mobile.ViewModels.Services.Files.Compressors
{
	public interface ICompressingStatusProvider
	{
		bool IsProcessing { get; set; }
		
		event Action IsProcessingChanged;
	}
}
