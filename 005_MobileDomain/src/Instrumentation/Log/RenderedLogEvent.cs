using System;

namespace Mobile.Domain.Instrumentation.Log
{
    public class RenderedLogEvent
    {
    }
}
