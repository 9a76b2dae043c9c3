// The program keeps its receiver, demo and settings in static state, as one process on the
// controller does: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
