namespace LightboxCore.DM
{
    /// <summary>
    /// Based on http://jsonapi.org/format/
    /// </summary>
    public class ResourceLinkLinks
    {
        /// <summary>
        /// Holds only the Self link, used at the top level of single-resource responses.
        /// </summary>
        public LinkRef Self { get; set; }
    }
}
