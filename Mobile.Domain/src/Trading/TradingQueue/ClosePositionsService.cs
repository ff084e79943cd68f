/*
 * Closes positions by building a close command per parameter and routing it through the trading
 * command service, so the usual notifications fire. ClosePositions does not track outcomes.
 * ClosePositionsAsync subscribes to each command and keeps the outstanding ones in a set until all
 * have ended.
 */
using System.Collections.Generic;
using Mobile.Domain.Promises;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions.Modification;

namespace Mobile.Domain.Trading.TradingQueue
{
    /// <summary>
    /// Sends one close command per parameter. The promise of ClosePositionsAsync completes once every command
    /// ended, successful only when none of them failed.
    /// </summary>
    public class ClosePositionsService : IClosePositionsService
    {
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public ClosePositionsService(IModifyPositionCommandFactory modifyPositionCommandFactory, ITradingCommandService tradingCommandService)
        {
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        public void ClosePositions(ClosePositionParameter[] closePositionParameters)
        {
            foreach (var parameter in closePositionParameters)
                _tradingCommandService.ExecuteCommandWithNotification(CreateCommand(parameter));
        }

        public IPromise<PromiseResult> ClosePositionsAsync(ClosePositionParameter[] parameters)
        {
            var promise = new Promise<PromiseResult>();
            // An empty array completes the promise at once with Success, since no command would
            // ever end.
            if (parameters.Length == 0)
            {
                promise.RaiseCompleted(PromiseResult.Success);
                return promise;
            }

            var pending = new HashSet<ITradeCommand>();
            var failed = false;
            var commands = new List<ITradeCommand>();
            foreach (var parameter in parameters)
            {
                var command = CreateCommand(parameter);
                pending.Add(command);
                commands.Add(command);
                command.Done += c => OnCompleted(c, false);
                command.Error += (c, args) => OnCompleted(c, true);
            }

            // Every command is created and subscribed before any runs. This way a command that
            // ends during its own execution cannot empty pending while others are still unsent.
            foreach (var command in commands)
                _tradingCommandService.ExecuteCommandWithNotification(command);

            return promise;

            void OnCompleted(ITradeCommand command, bool isError)
            {
                // Once any command errors, the result is Failure. For example, three commands with
                // one error end in Failure after the third completes.
                failed |= isError;
                // Remove returns false for a command already counted, so a repeated completion is
                // ignored.
                if (pending.Remove(command) && pending.Count == 0)
                    promise.RaiseCompleted(failed ? PromiseResult.Failure : PromiseResult.Success);
            }
        }

        private ITradeCommand CreateCommand(ClosePositionParameter parameter)
        {
            // A missing CheckTolerance means no tolerance check.
            return _modifyPositionCommandFactory.CreateClosePositionCommand(parameter.Position, parameter.Method,
                parameter.CheckTolerance ?? false, parameter.VwapCalculationMode);
        }
    }
}
