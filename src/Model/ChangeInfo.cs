/*
 * Describes one element change between two versions of a reference: its ids, its change type, an
 * optional old and new bounding box, the views it shows in, and property changes keyed by category
 * and name. Merge folds a later modification of the same element into this one, keeping the
 * earliest old values and the latest new values. Equals compares ids, type, geometry, the view set
 * and the property map. GetHashCode uses only ReferenceId, ExternalId and ChangeType, which Equals
 * also checks, so equal changes hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore.Model
{
    public class ChangeInfo
    {
        /// <summary>
        /// Holds one property's category, name, old value and new value. As a struct it compares by
        /// its four fields, which the property map comparison in Equals relies on.
        /// </summary>
        public struct PropertyOldNewMap
        {
            public PropertyOldNewMap(string strPropCategory, string strPropName, string strOld, string strNew)
            {
                propCategory = strPropCategory;
                propName = strPropName;
                oldValue = strOld;
                newValue = strNew;
            }
            public string propCategory;
            public string propName;
            public string oldValue;
            public string newValue;
        }


        public ChangeInfo() { }
        /// <summary>
        /// The property map and the view set are copied, so editing them on the copy leaves the
        /// source intact, but the BoundingBox objects in GeomChange are shared.
        /// </summary>
        public ChangeInfo(ChangeInfo other)
        {
           ReferenceId = other.ReferenceId;
           OtgId = other.OtgId;
           ExternalId = other.ExternalId;
           CurrLmvId = other.CurrLmvId;
           PrevLmvId = other.PrevLmvId;
           ChangeType = other.ChangeType;
           PropertiesChanges = new Dictionary<string, PropertyOldNewMap>(other.PropertiesChanges);
           GeomChange = null;
           if (other.GeomChange != null)
           {
                GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(other.GeomChange.Value.Key, other.GeomChange.Value.Value);

           }
           Views = null;
           if (other.Views != null)
           {
                Views = new HashSet<string>(other.Views);
           }
        }

        /// <summary>
        /// GeomChange and Views stay null, and PropertiesChanges starts empty.
        /// </summary>
        public ChangeInfo(int nReferenceId, int otgId, string extId, int? currLmvId, int? prevLmvId, ChangeTypeEnum changeType)
        {
            ReferenceId = nReferenceId;
            OtgId = otgId;
            ExternalId = extId;
            CurrLmvId = currLmvId;
            PrevLmvId = prevLmvId;
            ChangeType = changeType;
        }


        public int ReferenceId;
        public int OtgId;
        public string ExternalId;
        public int? CurrLmvId;
        public int? PrevLmvId;
        public ChangeTypeEnum ChangeType; 
        /// <summary>
        /// Key holds the box before the change and Value the box after it, since Merge takes the
        /// Key from the earlier change and the Value from the later one.
        /// </summary>
        public KeyValuePair<BoundingBox, BoundingBox>? GeomChange { get; set; }
        /// <summary>
        /// Replaced only by SetViews, the copy constructor and Merge, each of which stores a new
        /// set.
        /// </summary>
        public HashSet<string> Views { get; private set; }
        public Dictionary<string, PropertyOldNewMap> PropertiesChanges { get; private set; } = new Dictionary<string, PropertyOldNewMap>();

        public bool Merge(ChangeInfo other)
        {
            // Currently Merge is only used to combined modifications of element properties. Other scenarios like 
            // combining changes for different elements become much more complicated. So early return false in case of 
            // a wrong use.
            if (ChangeType != ChangeTypeEnum.ElementModified || other.ChangeType != ChangeTypeEnum.ElementModified)
                return false;
            // Keeps this change's starting box and the other's ending box. A missing box gives
            // null in its slot, and GeomChange has a value afterwards even when both were null.
            GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(GeomChange?.Key, other.GeomChange?.Value);
            Dictionary<string, PropertyOldNewMap> newPropertyChanges = new Dictionary<string, PropertyOldNewMap>();
            // For a key in both maps, the old value comes from this change and the new value from
            // the other: Width 10→12 merged with Width 12→15 gives Width 10→15.
            foreach (var propMapping in PropertiesChanges)
            {
                if (other.PropertiesChanges.TryGetValue(propMapping.Key, out var otherMapping))
                {
                    newPropertyChanges[propMapping.Key] = new PropertyOldNewMap(propMapping.Value.propCategory, propMapping.Value.propName, propMapping.Value.oldValue, otherMapping.newValue);
                }
                else
                {
                    newPropertyChanges[propMapping.Key] = propMapping.Value;
                }
            }
            // Merge other property changes as well, which are not present in the first list.
            foreach (var otherMapping in other.PropertiesChanges)
            {
                // Keys that only the other change has are taken as they are.
                if (!newPropertyChanges.ContainsKey(otherMapping.Key))
                {
                    newPropertyChanges[otherMapping.Key] = otherMapping.Value;
                }
            }
            // A new dictionary replaces the old one, so a map read earlier from PropertiesChanges
            // is not altered.
            PropertiesChanges = newPropertyChanges;

            // The later change's view set replaces this one's, as a copy, or becomes null when the
            // later change has none.
            Views = null;
            if (other.Views != null)
            {
                Views = new HashSet<string>(other.Views);
            }
            return true;
        }

        public void SetViews(HashSet<string> viewNames)
        {
            // Stores a copy, so later edits to viewNames do not reach this change; viewNames must
            // not be null.
            Views = new HashSet<string>(viewNames);
        }

        public void AddPropertyChange(string propCategory, string propName, string oldValue, string newValue)
        {
            var propKey = GetPropertyChangesKey(propCategory, propName);
            if (this.PropertiesChanges == null)
                this.PropertiesChanges = new Dictionary<string, PropertyOldNewMap>();
            // Dictionary.Add throws if the same category and name were already added to this
            // change.
            this.PropertiesChanges.Add(propKey, new PropertyOldNewMap(propCategory, propName, oldValue, newValue));
        }

        public static string GetPropertyChangesKey(string propertyCategory, string propertyName)
        {
            // Joins the two strings with no separator: ("Dimensions", "Width") gives
            // "DimensionsWidth".
            return propertyCategory + propertyName;
        }


        public override bool Equals(object obj) => Equals(obj as ChangeInfo);

        public bool Equals(ChangeInfo other)
        {
            bool bRetVal;

            if (other is null)
                return false;

            // Optimization for a common success case.
            if (object.ReferenceEquals(this, other))
                return true;

            // this is a special case because it is not expected to derive from this class and if this 
            //  was not here then the derived comparison would be treated as equal.
            if (this.GetType() != other.GetType())
                return false;

            bRetVal = (ReferenceId == other.ReferenceId) && 
                      (ExternalId == other.ExternalId) && 
                      (OtgId == other.OtgId) &&
                      (CurrLmvId == other.CurrLmvId) &&
                      (PrevLmvId == other.PrevLmvId) &&
                      ChangeType == other.ChangeType;

            if (bRetVal)
            {
                // Both missing counts as equal and one missing as unequal. Otherwise the two pairs
                // compare their boxes with BoundingBox.Equals, which allows a small tolerance.
                if (GeomChange == null)
                {
                    if (other.GeomChange != null)
                        bRetVal = false;
                }
                else if (other.GeomChange == null)
                {
                    bRetVal = false;
                }
                else
                {
                    bRetVal = GeomChange.Equals(other.GeomChange);
                }
            }

            if (bRetVal)
            {
                if (Views == null)
                {
                    if (other.Views != null)
                        bRetVal = false;
                }
                else if (other.Views == null)
                {
                    bRetVal = false;
                }
                else
                {
                    // SetEquals ignores order, so {A, B} equals {B, A}.
                    bRetVal = Views.SetEquals(other.Views);
                }
            }

            if (bRetVal)
            {
                // Compares keys with their values, in any order.
                bRetVal = PropertiesChanges.Count == other.PropertiesChanges.Count &&
                          PropertiesChanges.All(p => other.PropertiesChanges.TryGetValue(p.Key, out var otherMap) && p.Value.Equals(otherMap));
            }

            return bRetVal;
        }

        public static bool operator ==(ChangeInfo left, ChangeInfo right)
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

        public static bool operator !=(ChangeInfo left, ChangeInfo right) => !(left == right);

        public override int GetHashCode() => (ReferenceId, ExternalId, ChangeType).GetHashCode();       
    };

}
