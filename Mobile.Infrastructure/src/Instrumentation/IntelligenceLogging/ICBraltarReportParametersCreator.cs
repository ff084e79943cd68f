/*
 * Creates complete upload parameters for a CBraltar report. The source is either an exception, or
 * a described error with an email and a subject.
 */
using System;
using Mobile.Infrastructure.Api.UploadingParameters;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface ICBraltarReportParametersCreator
	{
		IUploadParameters Create(Exception exception, string description, string log, string applicationState);

		IUploadParameters Create(string description, string log, string applicationState, string email, string subject);
	}
}
