using Xunit;

// The EC7 tests touch process-wide state (licence checker, settings files, the string table); run them one
// at a time: under Mono, running them side by side has crashed the test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
