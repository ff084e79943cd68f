/*
 * Pairs a job's input parameter with its result. The static Create lets the compiler infer both
 * type arguments from the values passed in.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure
{
    public record JobResult<TParameter, TResult>(TParameter Parameter, TResult Result);

    public static class JobResult
    {
        public static JobResult<TParameter, TResult> Create<TParameter, TResult>(TParameter parameter, TResult result)
            => new JobResult<TParameter, TResult>(parameter, result);
    }
}
