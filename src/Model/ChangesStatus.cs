using System.Collections.Generic;

namespace LightboxCore.Model
{
    // This class will have the most up-to-date changes, that is the client cccan ask for changes from its latest known version.
    // Then applying the new changes.
    public class ChangesStatus
    {
        public int ReferenceId { get; set; }
        public int LastKnownVersion { get; set; }
        public Dictionary<string, ChangeInfo> DeletedElements = new Dictionary<string, ChangeInfo>();

        public HashSet<string> AddedElements = new HashSet<string>();
        public Dictionary<string, ChangeInfo> ModifiedElements = new Dictionary<string, ChangeInfo>();

        public ChangesStatus(int nReferenceId, int nLastKnownVersion)
        {
            ReferenceId = nReferenceId;
            LastKnownVersion = nLastKnownVersion;

        }
        public ChangesStatus Copy()
        {
            var copy = new ChangesStatus(ReferenceId, LastKnownVersion);

            copy.AddedElements = new HashSet<string>(AddedElements);
            copy.ModifiedElements = new Dictionary<string, ChangeInfo>(ModifiedElements);
            copy.DeletedElements = new Dictionary<string, ChangeInfo>(DeletedElements);

            return copy;
        }

        /// <summary>
        /// Only a batch that starts exactly at LastKnownVersion for the same reference is applied;
        /// gaps or repeats are rejected. The result is true once the batch is applied.
        /// </summary>
        public bool Merge(Changes moreChanges)
        {
            bool bRetVal = false;
            if (ReferenceId != moreChanges.ReferenceId)
                return false;

            if (LastKnownVersion != moreChanges.PreviousVersion)
           	    return false;

            foreach (var otgChange in moreChanges.ElementChanges)
            {
                // Incrementally update the state from the CLOUD API using deltas.
                // So this cache is always up-to-date for fast graphic visuzalization

                switch (otgChange.ChangeType)
                {
                    case ChangeTypeEnum.ElementDeleted:
                        // An element added and then deleted within the tracked span cancels out
                        // completely.
                        if (!this.AddedElements.Remove(otgChange.ExternalId))
                        {
                            this.ModifiedElements.Remove(otgChange.ExternalId);
                            // Deleting an already deleted id makes Add throw.
                            this.DeletedElements.Add(otgChange.ExternalId, otgChange);
                        }
                        break;

                    case ChangeTypeEnum.ElementAdded:
                        // Modifications to newly added elements are dropped, since the addition
                        // already covers them.
                        this.AddedElements.Add(otgChange.ExternalId);
                        break;

                    case ChangeTypeEnum.ElementModified:
                        if (!this.AddedElements.Contains(otgChange.ExternalId))
                        {
                            if (this.ModifiedElements.TryGetValue(otgChange.ExternalId, out var oldChange))
                            {
                                // Merges into a copy, so the earlier batch and copies of this
                                // status keep the ChangeInfo they hold.
                                var mergedChange = new ChangeInfo(oldChange);
                                mergedChange.Merge(otgChange);
                                this.ModifiedElements[otgChange.ExternalId] = mergedChange;
                            }
                            else
                            {
                                this.ModifiedElements.Add(otgChange.ExternalId, otgChange);
                            }
                        }
                        break;
                }
            }

            // Advances only after every change is applied; an exception partway leaves the state
            // partly applied at the old version.
            LastKnownVersion = moreChanges.CurrentVersion;
            bRetVal = true;

            return bRetVal;
        }

        public bool IsNextVersion(string strCurrentVersion, string strOtherVersion)
        {
            return true;
        }


    };
}
