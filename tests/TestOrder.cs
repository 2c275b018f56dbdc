using Xunit;

// the tests share the Unity stand-in's global state (scene, frame loop, App): run them one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]
