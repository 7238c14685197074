using System.Collections.Generic;

namespace LightboxCore.Repository
{
    using LightboxCore.Model;
    /// <summary>
    ///  Defines the interface for the association repository
    /// </summary>
    public interface IAssociationsRepository : IRepository<Association>
    {
        /// <summary>
        /// Finds all association by local id
        /// </summary>
        /// <param name="localId"></param>
        /// <returns></returns>
        IEnumerable<Association> FindByLocalId(string localId);
        /// <summary>
        /// Finds all association by external id
        /// </summary>
        /// <param name="nReferenceId"></param>
        /// <param name="externalId"></param>
        /// <returns></returns>
        IEnumerable<Association> FindByExternalId(int nReferenceId, string externalId);
        /// <summary>
        /// Finds all the associations by a rule set id
        /// </summary>
        /// <param name="nRulesSetId"></param>
        /// <returns></returns>
        IEnumerable<Association> FindByRulesSetId(int nRulesSetId);
        /// <summary>
        /// Finds all the associations by a reference id
        /// </summary>
        /// <param name="nReferenceId"></param>
        /// <returns></returns>
        IEnumerable<Association> FindByExternalReferenceId(int nReferenceId);
    }
}
