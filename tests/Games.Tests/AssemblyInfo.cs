using Xunit;

// The engine stand-in keeps one frame loop and one object tree per process, as Unity does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
