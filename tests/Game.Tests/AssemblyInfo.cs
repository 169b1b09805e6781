using Xunit;

// The Unity stand-in's scene, frame loop and logs are process-wide, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
