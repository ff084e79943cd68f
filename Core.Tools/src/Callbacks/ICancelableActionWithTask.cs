/*
 * Exposes a wrapped Action alongside a Task, with ExecuteIfNotCanceled as the single entry point
 * for running it.
 */
using System;
using System.Threading.Tasks;

namespace Core.Tools.Callbacks
{
    public interface ICancelableActionWithTask
    {
        Task Task { get; }
        Action Action { get; }

        void ExecuteIfNotCanceled();
    }
}
