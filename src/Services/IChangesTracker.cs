using System.Threading.Tasks;

namespace LightboxCore.Services
{
    using LightboxCore.Model;
    /// <summary>
    /// interface to track changes
    /// </summary>
    public interface IChangesTracker
    {
        /// <summary>
        /// Gets set of changes between two given versions or implicit current and previous 
        /// </summary>
        /// <param name="strLBProjectId"></param>
        /// <param name="nReferenceId"></param>
        /// <param name="filterChanges"></param>
        /// <param name="targetVer"></param>
        /// <returns></returns>
        Task<ChangesStatus> GetChangesStatusAsync(string strLBProjectId, int nReferenceId, IChangesFilter filterChanges = null, int targetVer = 0);

        /// <summary>
        /// Acknowledges changes to an object so the system knows how many should
        /// be pending per object.
        /// </summary>
        /// <param name="lightboxProjectId"></param>
        /// <param name="nReferenceId"></param>
        /// <param name="strExternalId"></param>
        /// <returns></returns>
        bool AcknowledgeObjectChanges(string lightboxProjectId, int nReferenceId, string strExternalId);

        /// <summary>
        /// Gets all the changes in a given structured object between two versions
        /// </summary>
        /// <param name="lightboxProjectId"></param>
        /// <param name="nReferenceId"></param>
        /// <param name="referenceVersion"></param>
        /// <param name="previousVersion"></param>
        /// <param name="modelViewName"></param>
        /// <param name="filterChanges"></param>
        /// <returns></returns>
        Task<Changes> GetChangesBetweenVersionsAsync(string lightboxProjectId, int nReferenceId, VersionInfo referenceVersion, VersionInfo previousVersion, string modelViewName = null, IChangesFilter filterChanges = null);
    }
}
