/*
 * Declares a single method that takes an Action to execute, named as a blocking call.
 */
using System;

namespace Core.Tools.Threading
{
    public interface IBlockingThreadMarshaller
    {
        void ExecuteBlocking(Action actionToExecute);
    }
}
