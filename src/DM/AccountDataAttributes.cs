/*
 * Descriptive fields of a hub: its name, region and extension block.
 */
namespace LightboxCore.DM
{
    public class AccountDataAttributes
    {
        public string Name { get; set; }
        public string Region { get; set; }
        public Extension Extension { get; set; }
    }
}
