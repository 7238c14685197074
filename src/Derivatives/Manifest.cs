/*
 * Root of a derivative manifest holding the source URN, status, progress, region, version and
 * type, plus the list of derivatives.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Derivatives
{
    public class Manifest
    {
        public string Urn { get; set; } = "";

        /// <summary>
        /// Derivatives starts as an empty list and every string starts empty, so a new manifest has
        /// no nulls.
        /// </summary>
        public List<Derivative> Derivatives { get; set; } = new List<Derivative>();

        public string HasThumbnail { get; set; } = "";

        public string Progress { get; set; } = "";

        public string Type { get; set; } = "";

        public string Region { get; set; } = "";

        public string Version { get; set; } = "";

        public string Status { get; set; } = "";
    }
}
