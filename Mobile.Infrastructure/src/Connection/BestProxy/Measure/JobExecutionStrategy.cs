/*
 * Runs one job over an array of parameters and pairs each parameter with its result as a
 * JobResult. There are four ways to run it: in sequence for a synchronous job on the thread-pool
 * scheduler, in sequence for an asynchronous job, as a timed race where only the first finisher
 * counts, or all in parallel. Every method returns an empty array for empty input without starting
 * any job. The sequential methods check the cancellation token between jobs, never during one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;

using Mobile.Infrastructure.Server.Connections.BestProxy.Measure;

namespace Mobile.Infrastructure.Connection.BestProxy.Measure
{
    [Export(InstanceKind.StandAlone, typeof(IJobExecutionStrategy))]
    public sealed class JobExecutionStrategy : IJobExecutionStrategy
    {
        public JobExecutionStrategy(ITaskSchedulersProvider taskSchedulersProvider, ITaskFactory taskFactory)
        {
            _taskSchedulersProvider = taskSchedulersProvider;
            _taskFactory = taskFactory;
        }

        public Task<JobResult<TParameter, TResult>[]> ExecuteAllInSequenceAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, TResult> job, IPublicCancellationToken cancellationToken)
        {
            if (parameters.IsEmpty())
            {
                return Task.FromResult(Array.Empty<JobResult<TParameter, TResult>>());
            }

            // The whole loop runs as one task created by the injected factory with the token's
            // system token and the thread-pool scheduler.
            return _taskFactory.StartNew(() =>
                                         {
                                             var jobResults = new List<JobResult<TParameter, TResult>>(parameters.Length);

                                             foreach (var parameter in parameters)
                                             {
                                                 // Once cancelled, the remaining parameters are
                                                 // skipped, so the result holds only jobs that ran,
                                                 // e.g. 2 of 5 if cancelled after the second.
                                                 if (cancellationToken.IsCanceled)
                                                 {
                                                     continue;
                                                 }

                                                 var result = job(parameter);
                                                 jobResults.Add(JobResult.Create(parameter, result));
                                             }

                                             return jobResults.ToArray();
                                         },
                                         cancellationToken.SystemThreadingToken,
                                         _taskSchedulersProvider.ThreadPool);
        }

        public async Task<JobResult<TParameter, TResult>[]> ExecuteAllInSequenceAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, Task<TResult>> job, IPublicCancellationToken cancellationToken)
        {
            if (parameters.IsEmpty())
            {
                return Array.Empty<JobResult<TParameter, TResult>>();
            }

            var allResults = new List<JobResult<TParameter, TResult>>(parameters.Length);

            foreach (var parameter in parameters)
            {
                // Breaks out once cancelled; a job already running is awaited to the end and its
                // result kept, so results match the prefix of parameters that ran.
                if (cancellationToken.IsCanceled)
                {
                    break;
                }

                var result = await job(parameter);
                allResults.Add(JobResult.Create(parameter, result));
            }

            return allResults.ToArray();
        }

        public Task<JobResult<TParameter, TResult>[]> ExecuteFastestAsync<TParameter, TResult>(TParameter[] parameters,
                                                                                               Func<TParameter, Task<TResult>> job,
                                                                                               TimeSpan timeout,
                                                                                               TResult defaultValue)
        {
            if (parameters.IsEmpty())
            {
                return Task.FromResult(Array.Empty<JobResult<TParameter, TResult>>());
            }

            var allTasks = new List<Task>();
            var allTResultTasks = new List<Task<TResult>>();
            foreach (var parameter in parameters)
            {
                // Each job starts at once on the thread pool; jobs that lose the race keep running
                // and their results are dropped.
                var task = Task.Run(() => job(parameter));
                allTasks.Add(task);
                allTResultTasks.Add(task);
            }
            
            // Every slot starts with defaultValue, so only the winner's entry carries a real
            // result.
            var jobResults = parameters.Select(p => JobResult.Create(p, defaultValue)).ToArray();

            // Blocks the calling thread for up to timeout, so the returned task is already
            // complete; -1 means none finished in time and all entries keep defaultValue.
            var index = Task.WaitAny(allTasks.ToArray(), timeout);
            if (index == -1)
            {
                return Task.FromResult(parameters.Select(p => JobResult.Create(p, defaultValue)).ToArray());
            }

            // The winner's index lines up with parameters, e.g. three jobs with the second
            // finishing first give [default, r2, default]; if that task faulted, reading Result
            // throws an AggregateException here.
            jobResults[index] = JobResult.Create(parameters[index], allTResultTasks[index].Result);
            return Task.FromResult(jobResults);
        }

        public async Task<JobResult<TParameter, TResult>[]> ExecuteAllParallelAsync<TParameter, TResult>(TParameter[] parameters, Func<TParameter, Task<TResult>> job, IPublicCancellationToken cancellationToken)
        {
            if (parameters.IsEmpty())
            {
                return Array.Empty<JobResult<TParameter, TResult>>();
            }
            
            var allTasks = new List<Task>();
            var tasks = new List<Task<TResult>>();
            foreach (var parameter in parameters)
            {
                var task = Task.Run(() => job(parameter));
                allTasks.Add(task);
                
                tasks.Add(task);
            }
            
            var jobResults = new JobResult<TParameter, TResult>[parameters.Length];
            // Waits for every job; if any fails, the await throws and no results are returned.
            await Task.WhenAll(allTasks);
            for (int i = 0; i < parameters.Length; i++)
            {
                // Tasks were added in parameter order, so index i pairs each parameter with its
                // own result.
                jobResults[i] = JobResult.Create(parameters[i], tasks[i].Result);
            }

            return jobResults;
        }

        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
    }
}
