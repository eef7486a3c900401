// The library keeps its registries (readers, validators, HTTP clients) in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
