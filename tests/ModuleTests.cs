/*
 * These tests drive the defrag module through its native wrapper. Each test zeroes a wrapper,
 * calls a Module1 entry point, and reads the report back with Program.Report and Program.Results.
 * The tests share process-wide state, the SystemDrive variable and Console.Out, so they sit in one
 * class, whose tests xUnit runs one at a time. Dispose clears the variable and deletes the
 * temporary folder after each test.
 */
using System;
using System.IO;
using MxDefragModule;
using Xunit;

// One class: these tests set SystemDrive and Console.Out.
public unsafe class ModuleTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own temporary folder, and the constructor puts one small file in
    /// it.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

    public ModuleTests()
    {
        File.WriteAllText(Path.Combine(_folder, "file"), "data");
    }

    public void Dispose()
    {
        // Setting the variable to null removes it, so SystemDrive falls back to "/" for later
        // tests.
        Environment.SetEnvironmentVariable("SystemDrive", null);
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void AnalyzeReplacesTheReportWithOneForEachDrive()
    {
        MxDefragModuleWrapper wrapper = default;
        Module1.Analyze(&wrapper);
        // The second call checks that the new report replaces the first. The test expects "/"
        // among the results and the index at 0.
        Module1.Analyze(&wrapper);

        Helper* report = Program.Report(&wrapper);
        Assert.Contains(Program.Results(report), result => result.Drive == "/");
        Assert.Equal(0, report->Index);
    }

    [Fact]
    public void AnalyzeSystemDriveReportsTheSystemDriveOrNothing()
    {
        MxDefragModuleWrapper wrapper = default;
        // MxFragmentation reads SystemDrive on every call, so this redirects analysis to the
        // temporary folder.
        Environment.SetEnvironmentVariable("SystemDrive", _folder);
        Module1.AnalyzeSystemDrive(&wrapper);

        Helper* report = Program.Report(&wrapper);
        Assert.Equal(_folder, Assert.Single(Program.Results(report)).Drive);
        Assert.Equal(0, report->Index);

        // e4defrag gives no score for a path that does not exist. The test expects an empty list
        // with index -1, not a null report.
        Environment.SetEnvironmentVariable("SystemDrive", Path.Combine(_folder, "missing"));
        Module1.AnalyzeSystemDrive(&wrapper);

        report = Program.Report(&wrapper);
        Assert.Empty(Program.Results(report));
        Assert.Equal(-1, report->Index);
    }

    [Fact]
    public void DefragSystemDriveWritesE4defragsReport()
    {
        MxDefragModuleWrapper wrapper = default;
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Environment.SetEnvironmentVariable("SystemDrive", _folder);
        Console.SetOut(output);
        try
        {
            Module1.DefragSystemDrive(&wrapper);
        }
        finally
        {
            // Console.Out is restored in finally, so a throw does not leave later tests writing
            // into the StringWriter.
            Console.SetOut(console);
        }
        Assert.Contains(_folder, output.ToString());
    }

    [Theory]
    [InlineData("TortaZa, Version=9.9.9.9, Culture=neutral, PublicKeyToken=null")]
    [InlineData("TortaZa")]
    public void CliHelperLoadsTheAssemblyBesideTheModule(string name)
    {
        string beside = Path.Combine(Path.GetDirectoryName(typeof(MxFragmentation).Assembly.Location), "TortaZa.dll");

        // The module's resolver must return the TortaZa.dll next to the module whether or not the
        // requested name carries a version. A request for the resources assembly must get null.
        Assert.Equal(beside, new CliHelper().Do(null, new ResolveEventArgs(name)).Location);
        Assert.Null(new CliHelper().Do(null, new ResolveEventArgs(name.Replace("TortaZa", "TortaZa.resources"))));
    }
}
