/*
 * Runs one job over each parameter and returns a JobResult per parameter, in three modes: in
 * sequence, in parallel or fastest. Sequential runs accept either synchronous or asynchronous
 * jobs.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure
{
    public interface IJobExecutionStrategy
    {
        Task<JobResult<TParameter, TResult>[]> ExecuteAllInSequenceAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, TResult> job, IPublicCancellationToken cancellationToken);
        Task<JobResult<TParameter, TResult>[]> ExecuteAllInSequenceAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, Task<TResult>> job, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// Unlike the others, takes a timeout and a default value instead of a cancellation token.
        /// </summary>
        Task<JobResult<TParameter, TResult>[]> ExecuteFastestAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, Task<TResult>> job, TimeSpan timeout, TResult defaultValue);
        Task<JobResult<TParameter, TResult>[]> ExecuteAllParallelAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, Task<TResult>> job, IPublicCancellationToken cancellationToken);
    }
}
