// Shared by the Outlook add-in and plug-in tests (001, 002, 003, 019, 021): their tests run in name order (A_ first).
using System.Collections.Generic;
using System.Linq;

public class ByNameOrderer : Xunit.Sdk.ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : Xunit.Abstractions.ITestCase
    {
        return testCases.OrderBy(t => t.TestMethod.Method.Name);
    }
}
