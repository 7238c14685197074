using System;

namespace LightboxCore.Derivatives
{
    /// <summary>
    /// Leaf entry under a geometry node: URN, MIME type, role, name, guid, type, status and
    /// progress, all stored as strings.
    /// </summary>
    public class DerivativeGeometryItem
    {
        public string Urn { get; set; }
 
        /// <summary>
        /// Role is a plain string here, not the DerivativeItemRole enum that DerivativeItem uses.
        /// </summary>
        public string Role { get; set; }
        public string Name { get; set; }

        public string Mime { get; set; }

        public string Guid { get; set; }

        public string Type { get; set; }

        public string Status { get; set; }

        public string Progress { get; set; }
    }
}
