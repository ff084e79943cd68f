namespace Core.Tools.Application.Instrumentation
{
    public interface IUserMachineIdProvider
    {
        /// <summary>
        /// Stable id of this installation on this device.
        /// </summary>
        string Id { get; }
    }
}
