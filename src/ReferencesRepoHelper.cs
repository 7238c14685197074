using LightboxCore.Model;
using LightboxCore.Repository;

namespace LightboxCore
{
    public static class ReferencesRepoHelper
    {
        /// <summary>
        /// Creates the local reference only when none exists yet. Empty project and lineage ids
        /// keep it from matching any outside model. An id of -1 or lower from Add is treated as a
        /// failure and returns null.
        /// </summary>
        public static Reference AddReferenceForLocalProject(string strLBProjectId)
        {
            // just a safety check, if there is no reference for the local project yet, then create a new reference
            Reference resRef = FindReference(strLBProjectId, GetLocalProjectReferenceId(strLBProjectId));
            if (resRef == null)
            {
                // let's pass empty project id and lineageId so they don't correspond to any active asset
                IReferencesRepository refsRepo = Engine.GetReferencesRepository(strLBProjectId);
                if (refsRepo != null)
                {
                    resRef = refsRepo.Add(new Reference { ProjectId = "", LineageId = "" });
                    if (resRef != null)
                    {
                        if (resRef.Id <= -1)
                        {
                            // invalid reference
                            resRef = null;
                        }
                    }
                }
            }

            return resRef;
        }

        /// <summary>
        /// Returns -1 when no reference store is available. FindReference treats that value as
        /// absent.
        /// </summary>
        public static int GetLocalProjectReferenceId(string strLBProjectId)
        {
            IReferencesRepository refsRepo = Engine.GetReferencesRepository(strLBProjectId);
            if (refsRepo != null)
            {
                return refsRepo.GetLocalReferenceId();
            }

            return -1;
        }

        public static Reference FindReference(string strLBProjectId, int referenceId)
        {
            IReferencesRepository refsRepo = Engine.GetReferencesRepository(strLBProjectId);
            if (refsRepo != null)
            {
                // Negative ids are never looked up and give null.
                if (referenceId > -1)
                {
                    return refsRepo.FindById(referenceId);
                }
            }

            return null;
        }
    }
}
