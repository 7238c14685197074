/*
 * Holds one association record linking a local id to an external id inside a numbered reference,
 * with a group flag for each side, a rules set id and a version. Equality is by value over every
 * field except Version, and GetHashCode hashes the same seven fields. Records that differ only in
 * version are therefore equal and hash alike. The == and != operators handle null operands before
 * deferring to Equals.
 */
using System;

namespace LightboxCore.Model
{
    public class Association : IEquatable<Association>
    {
        /// <summary>
        /// Id, ReferenceId and RulesSetId start at -1 unless a constructor or setter assigns them.
        /// </summary>
        public int Id { get; set; } = -1;
        public string LocalId { get; set; }
        public bool IsLocalGroup { get; set; }
        public int ReferenceId { get; set; } = -1;
        public string ExternalId { get; set; }
        public bool IsExternalGroup { get; set; }
        public int RulesSetId { get; set; } = -1;
        public int Version { get; set; }

        public Association() { }
        /// <summary>
        /// Id stays -1 and both group flags stay false; only the five passed values are set.
        /// </summary>
        public Association(string localId, int referenceId, string extId, int rulesSetId, int ver)
        {
           LocalId = localId;
           ReferenceId = referenceId;
           ExternalId = extId;
           RulesSetId = rulesSetId;
           Version = ver;
        }

        public Association(Association other)
        {
           Id = other.Id;
           LocalId = other.LocalId;
           IsLocalGroup = other.IsLocalGroup;
           ReferenceId = other.ReferenceId;
           ExternalId = other.ExternalId;
           IsExternalGroup = other.IsExternalGroup;
           RulesSetId = other.RulesSetId;
           Version = other.Version;
        }


        public override bool Equals(object obj) => this.Equals(obj as Association);

        public bool Equals(Association other)
        {
            if (other == null)
                return false;

            if(ReferenceEquals(this, other))
                return true;

            // this is a special case because it is not expected to derive from this class and if this 
            //  was not here then the derived comparison would be treated as equal.
            if (this.GetType() != other.GetType())
                return false;

            // Version is left out, so two records alike in all else but with versions 1 and 2
            // compare equal.
            return (this.Id == other.Id) && (this.LocalId == other.LocalId) && (this.IsLocalGroup == other.IsLocalGroup) && 
                   (this.ReferenceId == other.ReferenceId) && (this.ExternalId == other.ExternalId) && (this.IsExternalGroup == other.IsExternalGroup) && 
                   (this.RulesSetId == other.RulesSetId);
        }

        public override int GetHashCode() => (this.Id, LocalId, IsLocalGroup, ReferenceId, ExternalId, IsExternalGroup, RulesSetId).GetHashCode();

        public static bool operator ==(Association left, Association right)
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

        public static bool operator !=(Association left, Association right) => !(left == right);

    };
}
