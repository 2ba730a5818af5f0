using Xunit;

// Each test starts the game in its own window: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
