using System;

namespace LightboxCore.Model
{
    /// <summary>
    /// Axis-aligned box given by its min and max corners, compared with a tolerance.
    /// </summary>
    public class BoundingBox
    {
        private const double tolerance = 1e-8;

        public struct Point
        {
            public double x, y, z;
            public Point(double x, double y, double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
        };

        public BoundingBox(Point minPt, Point maxPt)
        {
            Min = minPt;
            Max = maxPt;
        }
        public Point Min { get; set; }
        public Point Max { get; set; }


        public override bool Equals(object obj) => Equals(obj as BoundingBox);


        /// <summary>
        /// Values within 1e-8 count as equal, so 1.0 and 1.000000005 match.
        /// </summary>
        private bool equal(double d1, double d2) => Math.Abs(d1 - d2) < tolerance;

        public bool Equals(BoundingBox other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
                return true;

            // this is a special case because it is not expected to derive from this class and if this 
            //  was not here then the derived comparison would be treated as equal.
            if (this.GetType() != other.GetType())
                return false;

            return equal(Min.x, other.Min.x) && equal(Min.y, other.Min.y) && equal(Min.z, other.Min.z) &&
                   equal(Max.x, other.Max.x) && equal(Max.y, other.Max.y) && equal(Max.z, other.Max.z);
        }

        /// <summary>
        /// Boxes equal within the tolerance must hash alike, so the coordinates are left out.
        /// </summary>
        public override int GetHashCode() => GetType().GetHashCode();
    }
}
