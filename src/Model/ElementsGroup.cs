/*
 * Holds a sorted set of element ids from one reference, with its own Id. Equals compares only
 * ReferenceId and the id sets; the group's Id is not checked. Two groups in the same reference
 * with no ids, whether null or empty, are equal. GetHashCode XORs the ReferenceId hash with each
 * id's hash, so the result does not depend on order and agrees with Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore.Model
{
    public class ElementsGroup
    {
        public int Id { get; set; } = -1;
        public int ReferenceId { get; set; } = -1;
        public SortedSet<string> ElementIds { get; set; } = new SortedSet<string>();

        public ElementsGroup() { }

        /// <summary>
        /// The ids are copied into a new set, so changing one group's ids leaves the other
        /// unchanged.
        /// </summary>
        public ElementsGroup(ElementsGroup other)
        {
            Id = other.Id;
            ReferenceId = other.ReferenceId;
            ElementIds = new SortedSet<string>(other.ElementIds);
        }
        
        public override bool Equals(object obj) => this.Equals(obj as ElementsGroup);

        public bool Equals(ElementsGroup other)
        {
            if (other == null)
                return false;

            if(ReferenceEquals(this, other))
                return true;

            // this is a special case because it is not expected to derive from this class and if this 
            //  was not here then the derived comparison would be treated as equal.
            if (this.GetType() != other.GetType())
                return false;
            
            if( ReferenceId == other.ReferenceId)
            {
                // When both groups have no ids they are equal at once; a null set on one side and
                // a non-empty set on the other compare unequal.
                if( ElementCount() != 0 || other.ElementCount() != 0)
                {
                    return (ElementIds == other.ElementIds || (ElementIds != null && other.ElementIds != null && ElementIds.SetEquals(other.ElementIds)));
                }

                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            int hashCode = ReferenceId.GetHashCode();
            if( ElementIds != null)
            {
                foreach(var element in ElementIds)
                {
                    // A SortedSet holds no duplicates, so no id is XORed twice; null and empty
                    // sets both hash to ReferenceId alone.
                    hashCode ^= element.GetHashCode();
                }
            }
            return hashCode;
        }

        public static bool operator ==(ElementsGroup left, ElementsGroup right)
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

        public static bool operator !=(ElementsGroup left, ElementsGroup right) => !(left == right);

        /// <summary>
        /// Treats a null id set as holding zero ids.
        /// </summary>
        public int ElementCount()
        {
            int nRetVal = 0;

            if (ElementIds != null) {
                nRetVal = ElementIds.Count;
            }

            return nRetVal;
        }

    };
}
