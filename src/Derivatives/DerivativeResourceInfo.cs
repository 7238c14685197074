namespace LightboxCore.Derivatives
{
    /// <summary>
    /// Class to hold basic information about a derivative resource
    /// </summary>
    public class DerivativeResourceInfo
    {
        /// <summary>
        /// None of these properties has an initializer, so all start null.
        /// </summary>
        public string Urn { get; set; }
        public string LocalFileName { get; set; }
        public string ViewableName { get; set; }
    }
}
