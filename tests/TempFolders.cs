using System;
using System.Collections.Generic;
using System.IO;

/// <summary>Tests that make folders in the temporary folder: each folder is removed when its test ends.</summary>
public abstract class TempFolders : IDisposable
{
    readonly List<string> made = new List<string>();

    /// <summary>A new empty folder in the temporary folder.</summary>
    protected string NewFolder()
    {
        string d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(d);
        made.Add(d);
        return d;
    }

    public void Dispose()
    {
        foreach (string d in made)
        {
            if (Directory.Exists(d)) Directory.Delete(d, true);
        }
    }
}
