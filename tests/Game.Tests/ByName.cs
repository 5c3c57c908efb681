using System.Collections.Generic;
using System.Linq;
using Xunit.Abstractions;
using Xunit.Sdk;

/// <summary>
/// Runs a class's tests in the order of their names, for tests that carry one game session along.
/// </summary>
public class ByName : ITestCaseOrderer
{
	public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
	{
		return testCases.OrderBy(c => c.TestMethod.Method.Name);
	}
}
