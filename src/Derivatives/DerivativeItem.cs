/*
 * Base fields shared by derivative nodes: a role drawn from a fixed set of wire strings, plus
 * guid, type and status; a copy constructor duplicates them.
 */
using System;
using System.Runtime.Serialization;

namespace LightboxCore.Derivatives
{
    public class DerivativeItem
    {

        /// <summary>
        /// Each EnumMember value is the text used for that role by serializers that honor
        /// EnumMember, such as DataContractSerializer; for example k3d is written as "3d".
        /// </summary>
        public enum DerivativeItemRole
        {
            [EnumMember(Value = "Autodesk.CloudPlatform.PropertyDatabase")]
            kAutodesk_CloudPlatform_PropertyDatabase,

            [EnumMember(Value = "Autodesk.AEC.ModelData")]
            kAutodesk_AEC_ModelData,

            [EnumMember(Value = "2d")]
            k2d,

            [EnumMember(Value = "3d")]
            k3d,

            [EnumMember(Value = "thumbnail")]
            kThumbnail,

            [EnumMember(Value = "other")]
            kOther

        }

        /// <summary>
        /// Role defaults to kOther and the strings default to empty, so a newly constructed item
        /// has no nulls.
        /// </summary>
        public DerivativeItemRole Role { get; set; } = DerivativeItemRole.kOther;

        public string Guid { get; set; } = "";

        public string Type { get; set; } = "";

        public string Status { get; set; } = "";

        /// <summary>
        /// Default constructor
        /// </summary>
        public DerivativeItem()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public DerivativeItem(DerivativeItem other)
        {
            // Copies only the four base fields, so subclass members such as Urn or Children are
            // not carried over; a null other throws NullReferenceException here.
            Role = other.Role;
            Guid = other.Guid;
            Type = other.Type;
            Status = other.Status;
        }
    }
}
