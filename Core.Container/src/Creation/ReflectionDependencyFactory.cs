/*
 * Picks a constructor of the implementation type and fills each parameter from factory arguments,
 * then the resolving scope, then its default value. Constructors are sorted once by parameter
 * count, largest first, and cached on the instance. The first constructor whose parameters all
 * pass the check is invoked, and an exception thrown by the constructor is rethrown as it was.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Core.Container.Exceptions;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Creation
{
    /// <summary>
    /// Constructor injection: takes the public constructor with the most parameters that can all
    /// be supplied (factory arguments, registered services, or default values).
    /// </summary>
    public sealed class ReflectionDependencyFactory : IDependencyFactory
    {
        private ConstructorInfo[] _constructors;

        public ReflectionDependencyFactory(Type implementationType)
        {
            ImplementationType = implementationType ?? throw new ArgumentNullException(nameof(implementationType));
        }

        public Type ImplementationType { get; }

        public object Create(IResolutionContext context)
        {
            // The cast requires the container's own ResolutionContext, which carries the scope,
            // the arguments and the operation.
            var resolutionContext = (ResolutionContext)context;
            var scope = resolutionContext.Scope;
            var arguments = resolutionContext.Arguments;

            // Cached lazily; concurrent first calls compute the same ordered array. The sort is
            // stable, so constructors with equal parameter counts keep reflection's order.
            var constructors = _constructors ??= ImplementationType.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .ToArray();

            if (ImplementationType.IsAbstract || constructors.Length == 0)
            {
                throw new DependencyResolutionException($"{ImplementationType.FullName} has no public constructor to create it with.");
            }

            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                // With constructors (A, B) and (A) and no registration for B, the first fails the
                // check and (A) is used.
                if (parameters.All(p => arguments.CanSupply(p.ParameterType) || p.HasDefaultValue || scope.CanResolve(p.ParameterType)))
                {
                    return Invoke(constructor, parameters, resolutionContext);
                }
            }

            // The message lists only the missing parameters of the longest constructor.
            var missing = constructors[0].GetParameters()
                .Where(p => !arguments.CanSupply(p.ParameterType) && !p.HasDefaultValue && !scope.CanResolve(p.ParameterType))
                .Select(p => p.ParameterType.FullName);
            throw new DependencyResolutionException(
                $"Cannot create {ImplementationType.FullName}: no registration for {string.Join(", ", missing)}.");
        }

        private static object Invoke(ConstructorInfo constructor, ParameterInfo[] parameters, ResolutionContext context)
        {
            var used = context.Arguments.CreateUsageMarks();
            var values = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                if (context.Arguments.TryTake(parameter.ParameterType, used, out var value)
                    || context.Scope.TryResolveDependency(parameter.ParameterType, context.Operation, out value))
                {
                    values[i] = value;
                }
                else
                {
                    // Reached for parameters with a default value, or when a matching argument was
                    // already taken by an earlier parameter. DBNull.Value means there is no
                    // default, which becomes null.
                    values[i] = parameter.DefaultValue == DBNull.Value ? null : parameter.DefaultValue;
                }
            }

            try
            {
                return constructor.Invoke(values);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // Rethrows the constructor's own exception with its original stack. The bare throw
                // after it never runs; it only lets the method end without returning.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
