/*
 * Holds one batch of element changes for a reference, going from PreviousVersion to
 * CurrentVersion. The ids stay -1 unless set, and the list starts empty.
 */
using System.Collections.Generic;

namespace LightboxCore.Model
{
    public class Changes
    {        
        public Changes()
        {
        }

        public Changes(int nReferenceId, int nCurrVersion, int nPrevVersion)
        {
            ReferenceId = nReferenceId;
            CurrentVersion = nCurrVersion;
            PreviousVersion = nPrevVersion;
        }

        public int ReferenceId { get; set; } = -1;
        public int CurrentVersion { get; set; } = -1;
        public int PreviousVersion { get; set; } = -1;

        public List<ChangeInfo> ElementChanges { get; set; } = new List<ChangeInfo>();
    };
}
