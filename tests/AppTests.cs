/*
 * Tests run the Bing archive stub and the app as separate dotnet processes, feed the app console
 * commands, and compare the lines it prints. Run writes an archive of numbered images and waits
 * for the stub to report its address. It passes that address to the app as http_proxy, and kills
 * the stub first when no images are asked for.
 */
using System.Diagnostics;
using Xunit;

public class AppTests
{
    // Runs the archive replacement and the app as the README does, and returns what the app printed.
    static string[] Run(int images, params string[] input)
    {
        var archive = Path.GetTempFileName();
        File.WriteAllLines(archive, Enumerable.Range(0, images).Select(i => $"/{i}.jpg|Image {i}"));
        // Four folders above the test output folder is the folder holding tests, src and stubs;
        // swapping "tests" for another folder in the output path finds that project's build
        // output.
        var root = Path.GetFullPath(AppContext.BaseDirectory + "../../../../");
        Process Start(string folder, string dll, string proxy, params string[] args)
        {
            var start = new ProcessStartInfo("dotnet", [AppContext.BaseDirectory.Replace(root + "tests", root + folder) + dll, .. args])
            { RedirectStandardInput = true, RedirectStandardOutput = true };
            if (proxy != null) start.Environment["http_proxy"] = proxy;
            return Process.Start(start);
        }
        // Port 0 lets the stub pick a free port, which it reports on its "listening on: " log
        // line.
        using var bing = Start("stubs/Bing", "Bing.dll", null, archive, "0");
        string line;
        while (!(line = bing.StandardOutput.ReadLine()).Contains("listening on: ")) { }
        // The app still gets the address, but nothing answers there, so its load fails with a
        // refused connection.
        if (images == 0) bing.Kill(); // the archive is offline
        using var app = Start("src", "Controls02.dll", line.Split(": ")[1]);
        // Closing input makes the app's ReadLine return null after the last command, which ends
        // its loop so ReadToEnd can return.
        app.StandardInput.Write(string.Join("\n", input));
        app.StandardInput.Close();
        var output = app.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        bing.Kill();
        return output;
    }

    [Fact]
    public void LaunchLoadsTheArchiveIntoTheHub()
    {
        string Image(int i) => $"{{Title: Image {i}, Url: http://www.bing.com//{i}.jpg}}";
        Assert.Equal([
            "IsLoading = True", "TheHub.Orientation = Horizontal", "HeroHubSection.Width = 910.6666666666666",
            "FirstImage = " + Image(0), "Images = [" + string.Join(", ", Enumerable.Range(1, 6).Select(Image)) + "]",
            "FeaturedImage = " + Image(5), "Groups = [Archivio, In evidenza, Sezioni]", "IsLoading = False",
        ], Run(7));
    }

    [Fact]
    public void LoadFailuresShowADialogAndLeaveTheRingSpinning()
    {
        var output = Run(5);
        Assert.StartsWith("dialog: Index was out of range.", output[^1]);
        Assert.DoesNotContain("IsLoading = False", output);
        Assert.StartsWith("dialog: Connection refused", Run(0)[^1]);
    }

    // The actions below come after the eight lines of the launch and load.
    [Fact]
    public void LayoutFollowsTheWindowWidth()
    {
        // The expected widths are the full window below 500 (499) and two thirds of it from 500 up
        // (500 gives 333.33, 1366 gives 910.67).
        Assert.Equal([
            "TheHub.Orientation = Vertical", "HeroHubSection.Width = 499",
            "TheHub.Orientation = Horizontal", "HeroHubSection.Width = 333.3333333333333",
        ], Run(6, "size 499 800", "size 500 800")[8..]);
    }

    [Fact]
    public void SuggestionsStartAtFourCharacters()
    {
        Assert.Equal(["suggestions: ", "suggestions: mare 0, mare 1, mare 2, mare 3, mare 4", "suggestions: "],
            Run(6, "type mar", "type mare", "type ")[8..]);
    }

    [Fact]
    public void SearchShowsTheQueryInADialog()
    {
        Assert.Equal(["dialog: Hai cercato: mare", "dialog: Hai cercato: "], Run(6, "search mare", "search ")[8..]);
    }

    [Fact]
    public void BackButtonIsDisabledOnTheFirstPage()
    {
        Assert.Equal(["backButton is disabled"], Run(6, "click backButton")[8..]);
    }
}
