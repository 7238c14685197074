using System;

namespace LightboxCore.Model
{
    /// <summary>
    /// Points to a model lineage inside a project and region, with the last version synced and its
    /// rule set; -1 means unset.
    /// </summary>
    public class Reference
    {
        public int Id { get; set; } = -1;
        public string ProjectId { get; set; }
        public string ProjectRegion { get; set; }
        public string LineageId { get; set; }
        public int LastKnownVersion { get; set; } = -1;
        public int RulesSetId { get; set; } = -1;

        public Reference() { }

        public Reference(Reference other)
        {
            Id = other.Id;
            ProjectId = other.ProjectId;
            ProjectRegion = other.ProjectRegion;
            LineageId = other.LineageId;
            RulesSetId = other.RulesSetId;
            LastKnownVersion = other.LastKnownVersion;
        }

        
        public override bool Equals(object obj) => this.Equals(obj as Reference);


        public bool Equals(Reference other)
        {
            if (other == null)
                return false;

            if(ReferenceEquals(this, other))
                return true;

            // this is a special case because it is not expected to derive from this class and if this 
            //  was not here then the derived comparison would be treated as equal.
            if (this.GetType() != other.GetType())
                return false;


            // Every field takes part, LastKnownVersion included, so a reference that has advanced
            // no longer equals its earlier copy.
            return (this.Id == other.Id) && (this.ProjectId == other.ProjectId) && (this.ProjectRegion == other.ProjectRegion) && (this.LineageId == other.LineageId) &&
                   (this.RulesSetId == other.RulesSetId) && (this.LastKnownVersion == other.LastKnownVersion);
        }

        /// <summary>
        /// Hashes the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode() => (Id, ProjectId, ProjectRegion, LineageId, RulesSetId, LastKnownVersion).GetHashCode();

        public static bool operator ==(Reference left, Reference right)
        {
            if (left is null)
            {
                if (right is null)
                {
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return left.Equals(right);
        }

        public static bool operator !=(Reference left, Reference right) => !(left == right);
    }
}
