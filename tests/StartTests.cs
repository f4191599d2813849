/*
 * A scripted reader drives the host loop: show dumps the main frame, unknown lines and unopenable
 * classes are echoed with "?", and quit returns 0 and stops reading, so the trailing show prints
 * nothing.
 */
using Xunit;

public unsafe class StartTests
{
    [Fact]
    public void StartShowsTheMainFrameAndQuitEndsWithZero()
    {
        Host.Start();
        var output = new System.IO.StringWriter();
        int rc = Module1.HostRun(new System.IO.StringReader("show\nbogus line\nopen NoSuchClass\nopen CProfileQualityFigPage\nquit\nshow\n"), output);
        Assert.Equal(0, rc);
        Assert.Equal("[CCalculuxMainFrame]\n0 frame \"\"\n? bogus line\n? open NoSuchClass\n? open CProfileQualityFigPage\n", output.ToString().Replace("\r", ""));
    }
}
