/*
 * Brackets response handling: BeforeResponseHandled comes first, then AfterResponseHandled
 * receives the handled response's type.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;

namespace Mobile.Infrastructure.Connection
{
	public interface IResponsePublisherPerformanceMonitor
	{
		void BeforeResponseHandled();
		
		void AfterResponseHandled(Type responseType);
	}
}
