using System;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    /// <summary>
    /// Thrown on purpose by the test tool, so this fault can be told apart from real ones.
    /// </summary>
    public class UnobservedTaskExceptionToBeHandled : Exception
    {
        public UnobservedTaskExceptionToBeHandled() : base("Unobserved task exception raised by the test tool")
        {
        }
    }
}
