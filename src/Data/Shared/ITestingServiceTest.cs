/*
 * A test that reports its type and asynchronously returns results for a given test run id.
 */
using System;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    public interface ITestingServiceTest
    {
        TestService_TestType TestType { get; }

        Task<TestResult[]> TestAsync(Guid testRunId);
    }
}
