using Xunit;

// Some tests point HOME at a temporary folder (the data folder of the Common managers), so no
// test may run beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
