/*
 * Base promise outcome that carries only a success flag, with shared Success and Failure instances
 * for results that need nothing more.
 */
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Promises
{
    public class PromiseResult: MemoryTrackingObject, IPromiseResult
    {
        public PromiseResult(bool succeed)
        {
            Succeed = succeed;
        }
        
        public static readonly PromiseResult Success = new PromiseResult(true);
        public static readonly PromiseResult Failure = new PromiseResult(false);
        
        public bool Succeed { get; }

        public override string ToString()
        {
            // Prints, for example, "Succeed: True".
            return $"Succeed: {Succeed}";
        }
    }
}
