using System.Diagnostics;
using Xunit;

public class AppTests
{
    // Starts the archive replacement on an archive of that many images and the app behind it, as
    // the README does, types the input and returns what the window printed.
    static string[] Run(int images, params string[] input)
    {
        var archive = Path.GetTempFileName();
        File.WriteAllLines(archive, Enumerable.Range(0, images).Select(i => $"/{i}.jpg|Image {i}"));
        using var bing = Start("stubs/Bing/Bing", null, archive, "0");
        string line;
        while (!(line = bing.StandardOutput.ReadLine()).Contains("Now listening on: ")) { }
        using var app = Start("src/Controls02", line.Split(": ")[1]);
        app.StandardInput.Write(string.Join("\n", input));
        app.StandardInput.Close();
        var output = app.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        bing.Kill();
        return output;
    }

    // Runs a project's dll, built beside this one: tests/bin/... becomes PROJECT/bin/...
    static Process Start(string project, string proxy, params string[] args)
    {
        var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
        var dll = AppContext.BaseDirectory.Replace(root + "tests", root + Path.GetDirectoryName(project)) + Path.GetFileName(project) + ".dll";
        var start = new ProcessStartInfo("dotnet", [dll, .. args]) { RedirectStandardInput = true, RedirectStandardOutput = true };
        if (proxy != null) start.Environment["http_proxy"] = proxy;
        return Process.Start(start);
    }

    [Fact]
    public void LaunchLoadsTheArchiveIntoTheHub()
    {
        string Image(int i) => $"{{Title: Image {i}, Url: http://www.bing.com//{i}.jpg}}";
        Assert.Equal([
            "IsLoading = True",
            "TheHub.Orientation = Horizontal",
            "HeroHubSection.Width = 910.6666666666666",
            "FirstImage = " + Image(0),
            "Images = [" + string.Join(", ", Enumerable.Range(1, 6).Select(Image)) + "]",
            "FeaturedImage = " + Image(5),
            "Groups = [Archivio, In evidenza, Sezioni]",
            "IsLoading = False",
        ], Run(7));
    }

    [Fact]
    public void TooFewImagesLeaveTheRingSpinning()
    {
        var output = Run(5);
        Assert.StartsWith("unhandled: Index was out of range.", output[^1]);
        Assert.DoesNotContain("IsLoading = False", output);
    }
}
