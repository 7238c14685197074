/*
 * One derivative entry holding a name, status, progress, output type, thumbnail flag and child
 * items; every member starts non-null, as an empty string or an empty list.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Derivatives
{
    public class Derivative
    {

        public string HasThumbnail { get; set; } = "";

        public string Name { get; set; } = "";

        public List<DerivativeItem> Children { get; set; } = new List<DerivativeItem>();

        public string Progress { get; set; } = "";

        public string OutputType { get; set; } = "";

        public string Status { get; set; } = "";
    }
}
