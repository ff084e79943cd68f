/*
 * Holds the name of the environment variable that marks a smoke-test run.
 */
namespace Core.Tools.SmokeTest
{
    public static class SmokeTestEnvironmentVariables
    {
        public const string SmokeTestVariableName = "RUNNING_UNDER_SMOKE_TEST";
    }
}
