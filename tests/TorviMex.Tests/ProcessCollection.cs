using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// Tests that change process-wide state (environment variables, the current folder, static fields)
/// join this collection, so that they never run beside each other.
/// </summary>
[CollectionDefinition("Process", DisableParallelization = true)]
public class ProcessCollection
{
}
