using System;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore.Model
{
    /// <summary>
    /// Ordered list of rule Guids under an id; -1 means unset.
    /// </summary>
    [Serializable]
    public class RulesSet
    {
        public int Id { get; set; } = -1;
        public List<Guid> Rules { get; set; }

        public RulesSet() { }

        public RulesSet(RulesSet other)
        {
            Id = other.Id;
            if (other.Rules != null)
            {
                // A null rule list stays null in the copy rather than becoming empty.
                Rules = new List<Guid>(other.Rules);
            }
        }

        
        public override bool Equals(object obj) => this.Equals(obj as RulesSet);

        public bool Equals(RulesSet other)
        {
            if (other == null)
                return false;

            if(ReferenceEquals(this, other))
                return true;

            // this is a special case because it is not expected to derive from this class and if this 
            //  was not here then the derived comparison would be treated as equal.
            if (this.GetType() != other.GetType())
                return false;
            
            // Order matters: the same rules in a different order compare unequal.
            return (Id == other.Id) && (Rules == other.Rules || (Rules != null && other.Rules != null && Enumerable.SequenceEqual(Rules, other.Rules)));
        }

        /// <summary>
        /// Hashes the id with the rules in order, so equal sets hash alike.
        /// </summary>
        public override int GetHashCode() => Rules == null ? Id.GetHashCode() : Rules.Aggregate(Id.GetHashCode(), (hash, rule) => (hash * 31) + rule.GetHashCode());

        public static bool operator ==(RulesSet left, RulesSet right)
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

        public static bool operator !=(RulesSet left, RulesSet right) => !(left == right);
    }
}
