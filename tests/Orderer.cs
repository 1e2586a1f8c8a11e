/*
 * Makes xUnit run the test cases in ordinal order of their method names, so the one shared game
 * goes through the jobs in a fixed sequence. Cases of one theory are then ordered by display name.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCaseOrderer("_3D_Platformer.Tests.Orderer", "Tests")]

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// Orders the tests by method name.
    /// </summary>
    public class Orderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name, System.StringComparer.Ordinal)
                .ThenBy(t => t.DisplayName, System.StringComparer.Ordinal);
        }
    }
}
