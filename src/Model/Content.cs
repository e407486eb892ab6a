/*
 * Holds one image entry with its caption and absolute address, filled by MainPage.
 */
namespace Controls02.Model
{
    public class Content
    {
        public string Title { get; set; }
        public string Url { get; set; }
    }
}
