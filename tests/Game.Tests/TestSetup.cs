using Xunit;

// The engine stand-in is one global player: tests take turns with it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
