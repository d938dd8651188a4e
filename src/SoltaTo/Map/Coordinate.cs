/*
 * Holds a kingdom, X and Y map position with value equality. Equals, ==, != and the hash all
 * compare the three integers. The implicit bool conversion just reports whether a reference is
 * non-null.
 */
namespace SoltaTo.Map
{
    /// <summary>
    /// 地图坐标属性
    /// </summary>
    public class Coordinate
    {
        /// <summary>
        /// Zero hands out this one shared instance, and its setters are public, so any change to it
        /// is seen by every caller.
        /// </summary>
        private static Coordinate zero = new Coordinate(0, 0, 0);
        /// <summary>
        /// Unset marker: all three fields are -1, which is distinct from Zero's (0,0,0).
        /// </summary>
        public Coordinate()
        {
            Kingdom = -1;
            X = -1;
            Y = -1;
        }

        public Coordinate(int k, int x, int y)
        {
            Kingdom = k;
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public int Kingdom { get; set; }

        public static Coordinate Zero
        {
            get
            {
                return zero;
            }
        }

        public bool Equals(Coordinate other)
        {
            return !ReferenceEquals(other, null) && (Kingdom == other.Kingdom) && (X == other.X) && (Y == other.Y);
        }

        public override int GetHashCode()
        {
            // Hashing the formatted text keeps equal coordinates hashing equal; (1,2,3) hashes the
            // string "K=1,X=2,Y=3".
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is Coordinate)
            {
                Coordinate c = obj as Coordinate;
                // This uses the implicit bool conversion, so it is only a null check.
                if (c)
                {
                    return Equals(c);
                }
            }
            return false;
        }

        public static bool operator ==(Coordinate left, Coordinate right)
        {
            // Two nulls compare equal, and a null against a non-null compares unequal; otherwise
            // the field-wise Equals decides.
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }
            return left.Equals(right);
        }

        public static bool operator !=(Coordinate left, Coordinate right)
        {
            return !(left == right);
        }

        public static implicit operator bool(Coordinate coordinate)
        {
            return !ReferenceEquals(coordinate, null);
        }

        public override string ToString()
        {
            return string.Format("K={0},X={1},Y={2}", Kingdom, X, Y);
        }
    }
}
