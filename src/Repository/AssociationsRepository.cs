/*
 * Stores associations as copies keyed by Id through the base repository. Each lookup scans every
 * stored association and returns copies in the order they were added.
 */
using System.Collections.Generic;
using LightboxCore.Model;

namespace LightboxCore.Repository
{
    /// <summary>
    /// In-memory repository of associations, keyed by Id. An association's ReferenceId is the
    /// reference of its external side.
    /// </summary>
    internal class AssociationsRepository : Repository<Association>, IAssociationsRepository
    {
        /// <summary>
        /// Ids are given at Add from a counter that starts at 0 in each repository.
        /// </summary>
        public AssociationsRepository() : base(a => new Association(a), a => a.Id, (a, nId) => a.Id = nId)
        {
        }

        public IEnumerable<Association> FindByLocalId(string localId)
        {
            return FindAll(a => a.LocalId == localId);
        }

        /// <summary>
        /// ExternalId is compared as raw text, so for a group-flagged association only the group id
        /// matches here, not the ids of its members.
        /// </summary>
        public IEnumerable<Association> FindByExternalId(int nReferenceId, string externalId)
        {
            return FindAll(a => a.ReferenceId == nReferenceId && a.ExternalId == externalId);
        }

        public IEnumerable<Association> FindByRulesSetId(int nRulesSetId)
        {
            return FindAll(a => a.RulesSetId == nRulesSetId);
        }

        public IEnumerable<Association> FindByExternalReferenceId(int nReferenceId)
        {
            return FindAll(a => a.ReferenceId == nReferenceId);
        }
    }
}
