using Xunit;

// The engine stand-in, PlayerPrefs and the game's statics are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
