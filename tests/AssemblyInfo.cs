using Xunit;

// The parts keep process-wide state (the one search index, static bridges and pools): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
