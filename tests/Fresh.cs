using System;
using System.IO;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new app process on a new data folder: statics back to their first values.</summary>
static class Fresh
{
    public static string DataFolder()
    {
        Engine.Quit();
        Engine.Snapshot(typeof(CSVData).Assembly);
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "save"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        return dir;
    }
}
