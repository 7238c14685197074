namespace LightboxCore.Services
{
    /// <summary>
    /// Class to hold version info for a reference version
    /// </summary>
    public struct VersionInfo
    {
        /// <summary>
        /// A struct, so copies are independent. The default value has VersionNumber 0 and a null
        /// VersionUrn.
        /// </summary>
        public int VersionNumber;
        public string VersionUrn;
    }
}
