/*
 * Builds the sets of upload parameters for CBraltar reports, one for exceptions and one for plain
 * errors. Both take indices, a description, a log, an error subject and the application state.
 */
using System;
using System.Collections.Generic;
using Mobile.Infrastructure.Api.UploadingParameters;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface ICBraltarCommonParametersCreator
	{
		IEnumerable<IUploadParameter> CreateForException(
			IDictionary<string, string> indices,
			string description,
			string log,
			string errorSubject,
			string applicationState,
			Exception realException);

		/// <summary>
		/// The error variant takes an email in place of the exception object.
		/// </summary>
		IEnumerable<IUploadParameter> CreateForError(
			IDictionary<string, string> indices,
			string description,
			string log,
			string errorSubject,
			string applicationState,
			string email);
	}
}
