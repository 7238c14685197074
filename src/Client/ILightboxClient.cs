namespace LightboxCore.Client
{
    /// <summary>
    /// Class to hold the configuration needed to use lightbox
    /// </summary>
    public interface ILightboxClient
    {
        /// <summary>
        /// Forge API configuration
        /// </summary>
        IForgeApiConfiguration ForgeAPIConfiguration { get; }
    }
}
