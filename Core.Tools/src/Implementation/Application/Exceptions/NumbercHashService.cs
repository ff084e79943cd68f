/*
 * Turns an exception into a short decimal code by hashing the base exception's type name and its
 * first five parsed stack-frame signatures, then combining the two hashes. The same type and
 * frames give the same code.
 */
#nullable disable
using System;
using Core.Tools.Application.Exceptions;

namespace Core.Tools.Implementation.Application.Exceptions
{
    public static class NumbericHashCalculator
    {
        public static uint CalculateHash(string customString)
        {
            uint hash = 1;
            foreach (char c in customString)
            {
                // Each step multiplies by 397 and then XORs the character; for "A" this gives
                // 1*397 ^ 65 = 460.
                hash = hash * 397u ^ c;
            }
            return hash;
        }

        public static uint CompositeHash(uint leftHash, uint rightHash)
        {
            // Keeps the last four decimal digits of each hash: 123456 and 789 give 3456*10000 +
            // 789 = 34560789, at most 99999999, so checked cannot overflow.
            return checked(leftHash % 10000u * 10000u + rightHash % 10000u);
        }
    }


    public class NumericHashService : INumericHashService
    {
        private const int LinesToTakeFromStackTrace = 5;
        
        private readonly IStackTraceParser _stackTraceParser;

        /// <summary>
        /// Instances come only from Create, which supplies a new StackTraceParser.
        /// </summary>
        private NumericHashService(IStackTraceParser stackTraceParser)
        {
            _stackTraceParser = stackTraceParser;
        }

        public string CalculateHashCode(Exception exception)
        {
            Exception baseException = exception.GetBaseException();
            string exceptionName = baseException.GetType().Name;
            // Falls back to the outer trace when the base exception has no StackTrace, as happens
            // when it was never thrown.
            string exceptionStackTrace = baseException.StackTrace ?? exception.StackTrace;
            string exceptionMessage =
                _stackTraceParser.GetCleanExceptionMessage(exceptionStackTrace, LinesToTakeFromStackTrace);

            uint nameHash = NumbericHashCalculator.CalculateHash(exceptionName);
            uint messageHash = NumbericHashCalculator.CalculateHash(exceptionMessage);

            return NumbericHashCalculator.CompositeHash(nameHash, messageHash).ToString();
        }

        public static NumericHashService Create()
        {
            return new NumericHashService(StackTraceParser.Create());
        }
    }
}
