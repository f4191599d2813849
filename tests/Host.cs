using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the program's start and the host loop on lines, as a user at the screen would.</summary>
internal static unsafe class Host
{
    /// <summary>Starts the program afresh; returns the application object.</summary>
    internal static CCalculuxApp* Start() => Module1.CalculuxApp_Start();

    /// <summary>Runs the host loop on LINES and returns what it printed.</summary>
    internal static string Run(params string[] lines)
    {
        var output = new StringWriter();
        Module1.HostRun(new StringReader(string.Join("\n", lines) + "\n"), output);
        return output.ToString().Replace("\r", "");
    }
}
