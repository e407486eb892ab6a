// Stands in for Bing's image archive: serves ARCHIVE (one image a line: url path|copyright) on PORT.
using System.Xml.Linq;

var images = File.ReadAllLines(args[0]).Select(line => line.Split('|', 2));
var app = WebApplication.Create();
app.Urls.Add("http://127.0.0.1:" + args[1]);
app.MapGet("/HPImageArchive.aspx", (int idx, int n) => Results.Text(
    new XElement("images", images.Skip(idx).Take(n).Select(image =>
        new XElement("image", new XElement("url", image[0]), new XElement("copyright", image[1])))).ToString(),
    "text/xml"));
app.Run();
