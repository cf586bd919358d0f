using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a fresh scene, built and stepped by the host's part; Log holds what is written.
public abstract class Level : IDisposable {
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Log = new StringWriter();

    protected Level() {
        Host.NewScene("Test");
        Console.SetOut(Log);
    }

    public void Dispose() {
        Console.SetOut(console);
    }
}
