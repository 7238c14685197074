/*
 * Geometry node under a derivative that adds a viewable id, phase names, name, progress and its
 * own geometry children to the base item fields.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Derivatives
{
    public class DerivativeGeometry : DerivativeItem
    {

        public List<string> PhaseNames { get; set; }

        public string HasThumbnail { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Only Children is initialized; PhaseNames and the string members stay null until they are
        /// set.
        /// </summary>
        public List<DerivativeGeometryItem> Children { get; set; } = new List<DerivativeGeometryItem>();

        public string Progress { get; set; }

        public string ViewableId { get; set; }
    }
}
