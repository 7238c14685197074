/*
 * Single hyperlink object whose Href holds the target URL as a string.
 */
namespace LightboxCore.DM
{
    public class LinkRef
    {
        public string Href { get; set; }
    }
}
