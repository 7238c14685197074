namespace LightboxCore.Services
{
    using LightboxCore.Repository;
    /// <summary>
    /// Interface of the lightbox data engine that is used to stand up 
    /// repository of changes, rules sets, associations, etc 
    /// </summary>
    public interface ILightboxDataEngine
    {
        /// <summary>
        /// Gets the repository of a given type for a given lightbox project
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strLightboxProjectId"></param>
        /// <returns></returns>
        IRepository<T> GetRepository<T>(string strLightboxProjectId);
        /// <summary>
        /// Closes the connections to the lightbox project
        /// </summary>
        /// <param name="strLightboxProjectId"></param>
        void CloseProject(string strLightboxProjectId);
    }
}
