/*
 * Runs UpdateHelper.exe under mono in a fresh temporary folder holding a copy of PluginHelper.dll
 * under Plugin, the tool itself and a text file. It then checks the console listing and the
 * Update.xml written after Enter. The assembly attribute turns off parallel runs for every test in
 * this assembly, which the shared window thread and the fixed site port depend on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using PluginHelper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UpdateHelperTests
{
    [Fact]
    public void ListsPluginThenHelperFilesAndWritesUpdateXmlAfterEnter()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(dir, "Plugin"));
        string dll = typeof(PluginManager).Assembly.Location;
        File.Copy(dll, Path.Combine(dir, "Plugin", "PluginHelper.dll"));
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateHelper.exe"), Path.Combine(dir, "UpdateHelper.exe"));
        File.WriteAllText(Path.Combine(dir, "notes.txt"), "");

        ProcessStartInfo info = new ProcessStartInfo("mono", "UpdateHelper.exe");
        info.WorkingDirectory = dir;
        info.UseShellExecute = false;
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        // MONO_IOMAP=all makes Mono ignore letter case and accept backslashes in paths.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        Process process = Process.Start(info);
        string output = "";
        string line;
        // Reads until the line mentioning XML, which comes before the file is written, so
        // Update.xml must not exist yet.
        while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("XML"))
        {
            output += line + "\n";
        }
        Assert.False(File.Exists(Path.Combine(dir, "Update.xml")));
        process.StandardInput.WriteLine();
        process.WaitForExit();

        Assert.Matches("Plugin.*PluginHelper.dll\n.*Helper.*UpdateHelper.exe\n", output);
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(dir, "Update.xml"));
        XmlNodeList files = doc.SelectNodes("/Update/File");
        // Only the two assemblies are listed, so notes.txt is left out; the DLL under Plugin comes
        // first.
        Assert.Equal(2, files.Count);
        Assert.Equal("PluginHelper.dll", files[0].Attributes["Name"].Value);
        Assert.Equal("Plugin", files[0].Attributes["Cap"].Value);
        Assert.Equal(FileVersionInfo.GetVersionInfo(dll).FileVersion, files[0].Attributes["Ver"].Value);
        Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), files[0].Attributes["UpdateTime"].Value);
        Assert.Equal("UpdateHelper.exe", files[1].Attributes["Name"].Value);
        Assert.Equal("Helper", files[1].Attributes["Cap"].Value);
        Directory.Delete(dir, true);
    }
}
