using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace LightboxCore.Services
{
    using LightboxCore.Derivatives;
    using LightboxCore.Model;

    /// <summary>
    /// Interface to have an abstraction of Forge web-services
    /// and provides methods to retrieve manifest and derivatives
    /// </summary>
    public interface IForgeAPIGateway
    {
        /// <summary>
        /// Returns the manifest of a given version
        /// </summary>
        /// <param name="base64VersionId"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        Task<Manifest> GetVersionManifest(string base64VersionId, string region = "");
        /// <summary>
        /// Returns the model view object hierarchy of a given version and view
        /// </summary>
        /// <param name="base64VersionId"></param>
        /// <param name="viewName"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        Task<List<Tree<ModelViewObjectData>>> GetModelViewObjectsHierarchy(string base64VersionId, string viewName, string region = "");
        /// <summary>
        /// Returns the model view object properties of a given version and view
        /// </summary>
        /// <param name="base64VersionId"></param>
        /// <param name="viewName"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        Task<List<ModelViewObjectProperties>> GetModelViewObjectsProperties(string base64VersionId, string viewName, string region = "");
        /// <summary>
        /// Returns the memory stream of a derivative from a given version and
        /// derivative id
        /// </summary>
        /// <param name="base64VersionId"></param>
        /// <param name="derivativeUrn"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        Task<MemoryStream> GetDerivativeStream(string base64VersionId, string derivativeUrn, string region = "");
    }
}
