[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("ByName", "Game.Tests")]
[assembly: Xunit.TestCaseOrderer("ByName", "Game.Tests")]
