/*
 * Narrows changes to elements that have an association. The constructor reads the project's
 * association repository once and collects a key for each association's reference and external id.
 * Passes then checks each change against that set. Added elements always pass, and a null change
 * never does.
 */
using System.Collections.Generic;
using LightboxCore.Repository;

namespace LightboxCore.Model
{
    public class ChangesForAssociatedObjectsFilter : IChangesFilter
    {
        private HashSet<string> _extIdsAssociated = new HashSet<string>();

        public ChangesForAssociatedObjectsFilter(string lightboxProjectId, int referenceId)
        {
            var repo = Engine.GetAssociationsRepository(lightboxProjectId);
            // With no repository or no associations the set stays empty, so only added elements
            // pass.
            if (repo != null)
            {
                var assocs = repo.FindByExternalReferenceId(referenceId);
                if (assocs != null)
                {
                    foreach (var assoc in assocs)
                    {
                        _extIdsAssociated.Add(GetKey(assoc.ReferenceId, assoc.ExternalId));
                    }
                }
            }
        }

        /// <summary>
        /// Reference 7 and id "abc" give the key "7-abc".
        /// </summary>
        private string GetKey(int referenceId, string id) => string.Format("{0}-{1}", referenceId, id);

        public bool Passes(ChangeInfo ci)
        {
            bool bRetVal = false;
            if (!(ci is null))
            {
                if (ci.ChangeType == ChangeTypeEnum.ElementAdded)
                {
                    // In case of added elements we cannot determine if they are associated or not, so even those that are not
                    //  part of this filter are returned.
                    bRetVal = true;
                }
                else
                {
                    bRetVal = _extIdsAssociated.Contains(GetKey(ci.ReferenceId, ci.ExternalId));
                }
            }
            return bRetVal;
        }
    }
}
