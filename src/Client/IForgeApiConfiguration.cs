namespace LightboxCore.Client
{
    /// <summary>
    /// interface to hold the configuration needed to access forge web-services
    /// </summary>
    public interface IForgeApiConfiguration
    {
        /// <summary>
        /// Access token from having proper Forge credentials
        /// </summary>
        string AccessToken { get; }
        /// <summary>
        /// Which Forge environment to use
        /// </summary>
        ServiceEnvironment Environment { get; }

        /// <summary>
        /// Timeout value for accessing Forge web-services
        /// </summary>
        double Timeout { get; }
    }
}
