using System.Collections.Generic;
using System.Linq;
using Xunit.Abstractions;
using Xunit;
using Xunit.Sdk;

/// <summary>
/// Runs the tests in the order of their names, so that every run, wherever it is made, takes one path.
/// </summary>
public class ByName : ITestCaseOrderer, ITestCollectionOrderer
{
	// The test classes run in name order too, so a run's order is the same each time.
	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
	{
		return collections.OrderBy(c => c.DisplayName, System.StringComparer.Ordinal);
	}

	public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
	{
		return testCases.OrderBy(c => c.TestMethod.Method.Name);
	}
}
