/*
 * Represents a cell or offset on a pointy-top hex grid, stored as two axial ints (Q, R). The cube
 * view (X, Y, Z) and the odd-row offset view (col, row) are computed on each read rather than
 * stored. The constructor converts incoming column/row pairs to axial once. Operators, distance,
 * rotation, neighbor and range queries all build new values from those two stored ints.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace QuameVio.BubbleShooter
{
    /// <summary>
    /// Immutable value type: the fields are readonly, so every operation returns a new value.
    /// default(VectorHex) is axial (0, 0) and equals Zero.
    /// </summary>
    public struct VectorHex : IEquatable<VectorHex>
    {
        /// <summary>
        /// Selects how the constructor reads its first two arguments. Cube and Unknown are not
        /// handled in the switch; they fall to the default branch, which reports an error and
        /// treats the pair as axial.
        /// </summary>
        public enum CoordinateSystem
        {
            Unknown,
            Axial,
            ColumnRow,
            Cube
        }

        [PublicAPI]
        public int col
        {
            // Z - (Z & 1) drops the low bit, so the division by 2 is exact even for negative rows,
            // e.g. R = -1 gives (-1 - 1) / 2 = -1. Worked example: Q = -1, R = 3 gives col = -1 +
            // 1 = 0.
            get { return X + (Z - (Z & 1)) / 2; }
        }

        [PublicAPI]
        public int row
        {
            get { return Z; }
        }

        private readonly int m_q;

        [PublicAPI]
        public int Q
        {
            get { return m_q; }
        }

        private readonly int m_r;

        [PublicAPI]
        public int R
        {
            get { return m_r; }
        }

        [PublicAPI]
        public int X
        {
            get { return Q; }
        }

        [PublicAPI]
        public int Y
        {
            // Derived so that X + Y + Z is always 0; Y is never stored.
            get { return -X - Z; }
        }

        [PublicAPI]
        public int Z
        {
            get { return R; }
        }

        public VectorHex(int qCol, int rRow, CoordinateSystem coordSystem)
        {
            switch (coordSystem)
            {
                case CoordinateSystem.Axial:
                    m_q = qCol;
                    m_r = rRow;
                    break;

                case CoordinateSystem.ColumnRow:
                    // Inverse of the col getter. Column 0, row 3 gives q = 0 - (3 - 1) / 2 = -1,
                    // so FromColumnRowCoordinates(c, r).col returns c.
                    m_q = qCol - (rRow - (rRow & 1)) / 2;
                    m_r = rRow;
                    break;

                default:
                    // Reports through LogIt.Error and then keeps the pair unchanged as axial.
                    LogIt.Error(typeof (VectorHex).Name, "unexpected coordSystem " + coordSystem + ". Assuming Axial.");
                    m_q = qCol;
                    m_r = rRow;
                    break;
            }
        }

        public VectorHex(VectorHex other)
        {
            m_q = other.Q;
            m_r = other.R;
        }

        /// <summary>
        /// The y argument is discarded and rebuilt from x and z, so a triple whose sum is not 0 is
        /// accepted without any check.
        /// </summary>
        [PublicAPI]
        public VectorHex(int x, int y, int z)
            : this(x, z, CoordinateSystem.Axial)
        {
        }

        public bool Equals(VectorHex otherPosition)
        {
            // Comparing Q and R is enough, because Y is derived from them.
            return otherPosition.Q == Q &&
                   otherPosition.R == R;
        }

        public override bool Equals(object other)
        {
            if (!(other is VectorHex))
            {
                return false;
            }

            try
            {
                return Equals((VectorHex)other);
            }
            catch (Exception e)
            {
                LogIt.Error(this, "Received " + e + ": " + e.Message);
                return false;
            }
        }

        public override int GetHashCode()
        {
            // XOR combines the two halves, so swapped pairs such as (1, 2) and (2, 1) share a hash
            // code; Equals still tells them apart.
            return Q.GetHashCode() ^ R.GetHashCode();
        }

        public static VectorHex operator +(VectorHex left, VectorHex right)
        {
            return new VectorHex(left.Q + right.Q, left.R + right.R, CoordinateSystem.Axial);
        }

        public static VectorHex operator -(VectorHex left, VectorHex right)
        {
            return new VectorHex(left.Q - right.Q, left.R - right.R, CoordinateSystem.Axial);
        }

        public static VectorHex operator -(VectorHex p)
        {
            // Goes through the int * VectorHex operator, which negates both axial parts, so p +
            // (-p) == Zero.
            return -1*p;
        }

        public static VectorHex operator *(int left, VectorHex right)
        {
            return new VectorHex(left*right.Q, left*right.R, CoordinateSystem.Axial);
        }

        public static bool operator ==(VectorHex left, VectorHex right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(VectorHex left, VectorHex right)
        {
            return !left.Equals(right);
        }

        [PublicAPI]
        public static VectorHex FromAxialCoordinates(int q, int r)
        {
            return new VectorHex(q, r, CoordinateSystem.Axial);
        }

        [PublicAPI]
        public static VectorHex FromCubeCoordinates(int x, int yIgnored, int z)
        {
            return new VectorHex(x, z, CoordinateSystem.Axial);
        }

        [PublicAPI]
        public static VectorHex FromColumnRowCoordinates(int column, int row)
        {
            return new VectorHex(column, row, CoordinateSystem.ColumnRow);
        }

        /// <summary>
        /// Axial unit steps. Negative R points up on a pointy-top layout, and these six offsets are
        /// exactly the cells at Distance 1 from Zero.
        /// </summary>
        private static readonly VectorHex m_Right = new VectorHex(1, 0, CoordinateSystem.Axial);

        private static readonly VectorHex m_Left = new VectorHex(-1, 0, CoordinateSystem.Axial);

        private static readonly VectorHex m_UpRight = new VectorHex(+1, -1, CoordinateSystem.Axial);

        private static readonly VectorHex m_UpLeft = new VectorHex(+0, -1, CoordinateSystem.Axial);

        private static readonly VectorHex m_DownRight = new VectorHex(+0, +1, CoordinateSystem.Axial);

        private static readonly VectorHex m_DownLeft = new VectorHex(-1, +1, CoordinateSystem.Axial);

        private static readonly VectorHex m_Zero = new VectorHex(0, 0, CoordinateSystem.Axial);

        [PublicAPI]
        public static VectorHex Right
        {
            get { return m_Right; }
        }

        [PublicAPI]
        public static VectorHex Left
        {
            get { return m_Left; }
        }

        [PublicAPI]
        public static VectorHex UpRight
        {
            get { return m_UpRight; }
        }

        [PublicAPI]
        public static VectorHex UpLeft
        {
            get { return m_UpLeft; }
        }

        [PublicAPI]
        public static VectorHex DownRight
        {
            get { return m_DownRight; }
        }

        [PublicAPI]
        public static VectorHex DownLeft
        {
            get { return m_DownLeft; }
        }

        [PublicAPI]
        public static VectorHex Zero
        {
            get { return m_Zero; }
        }

        [PublicAPI]
        public bool IsNeighbor(VectorHex position)
        {
            return Distance(this, position) == 1;
        }

        [PublicAPI]
        public static int Distance(VectorHex a, VectorHex b)
        {
            // Cube distance is half the summed absolute differences. For Zero to axial (2, -1): X
            // diff 2, Y diff 1, Z diff 1, giving 4 / 2 = 2.
            return (Mathf.Abs(a.X - b.X) + Mathf.Abs(a.Y - b.Y) + Mathf.Abs(a.Z - b.Z))/2;
        }

        [PublicAPI]
        public int Magnatude
        {
            // Number of single hex steps from Zero.
            get { return Distance(this, Zero); }
        }

        [PublicAPI]
        public int Distance(VectorHex other)
        {
            return Distance(this, other);
        }

        [PublicAPI]
        public VectorHex RotateAround(VectorHex rotationCenter, RotateDirection rotationDirection, int sixths)
        {
            // Early returns run in this order. A center equal to this, or a multiple of 6, returns
            // before the direction is checked, so Unknown is only reported when a real turn is
            // requested.
            if (rotationCenter == this)
            {
                return this;
            }

            if (sixths % 6 == 0)
            {
                return this;
            }

            if (rotationDirection == RotateDirection.Unknown)
            {
                LogIt.Error(this, "Pick a direction to rotate");
                return this;
            }

            // A negative count turns the other way. In C#, -7 % 6 is -1, so it passes the check
            // above; here it becomes 7 in the opposite direction, and 7 % 6 leaves 1 step.
            if (sixths < 0)
            {
                sixths *= -1;
                rotationDirection = rotationDirection == RotateDirection.Clockwise
                    ? RotateDirection.CounterClockwise
                    : RotateDirection.Clockwise;
            }

            // From here sixths is in 1..5, and the loops below turn the offset from the center,
            // not the absolute position.
            sixths = sixths%6;
            var offsetFromCenter = this - rotationCenter;


            switch (rotationDirection)
            {
                case RotateDirection.CounterClockwise:
                    for (var i = 0; i < sixths; ++i)
                    {
                        // Cube rotation by 60 degrees. The three-int constructor keeps only the
                        // first and last values, so Q = -Y and R = -X. Right (X 1, Y -1, Z 0)
                        // becomes (1, -1), which is UpRight.
                        offsetFromCenter = new VectorHex(-offsetFromCenter.Y, -offsetFromCenter.Z, -offsetFromCenter.X);
                    }
                    break;

                case RotateDirection.Clockwise:
                    for (var i = 0; i < sixths; ++i)
                    {
                        // Here Q = -Z and R = -Y. Right becomes axial (0, 1), which is DownRight.
                        offsetFromCenter = new VectorHex(-offsetFromCenter.Z, -offsetFromCenter.X, -offsetFromCenter.Y);
                    }
                    break;
            }

            // Converts the rotated offset back into a position relative to the grid origin.
            return rotationCenter + offsetFromCenter;
        }

        [PublicAPI]
        public VectorHex[] GetNeighbors()
        {
            var sixNeighbors = new VectorHex[6];
            // Allocates a new array on every call; callers that reuse a buffer can use
            // GetNeighborsNonAlloc instead.
            GetNeighborsNonAlloc(sixNeighbors);
            return sixNeighbors;
        }

        ///<example>
        ///returns 1 as just itself.
        ///returns 7 if the dist == 1 for everthing returned in range of 1
        ///returns 19 if dist == 2 for everything within 2.
        ///</example>
        [PublicAPI]
        public VectorHex[] GetInRange(int distance)
        {
            if (distance < 0)
            {
                return new VectorHex[0];
            }

            if (distance == 0)
            {
                return new[] {this};
            }

            // The ring at distance k holds 6k cells, so the total is 1 + 3d(d + 1); d = 2 gives 1
            // + 6 + 12 = 19.
            var inRangeLength = 1;
            for (var dist = 1; dist < distance + 1; ++dist)
            {
                inRangeLength += 6*dist;
            }

            var inRange = new VectorHex[inRangeLength];
            var position = 0;

            // Walks every cube offset with X + Y + Z = 0 and all parts within distance, ordered by
            // x and then y. Each x contributes 2d + 1 - |x| cells, which sums to the length
            // computed above.
            for (var x = -distance; x <= distance; x++)
            {
                // Clamping y to these bounds keeps z = -x - y inside [-distance, distance].
                var lowestY = Mathf.Max(-distance, (-x) - distance);
                var highestY = Math.Min(distance, (-x) + distance);
                if (lowestY > highestY)
                {
                    LogIt.Error(this, "Error, lowestY should always be lower than highestY");
                }

                for (var y = lowestY; y <= highestY; y++)
                {
                    var z = (-x) - y;
                    if (position < 0 || position >= inRange.Length)
                    {
                        //shouldn't happen
                        LogIt.Error(this, "OutOfRange for inRange");
                        continue;
                    }

                    // FromCubeCoordinates ignores y, so the offset is axial (x, z); adding this
                    // centers the range on the current cell, and the center itself is included.
                    inRange[position++] = (this + VectorHex.FromCubeCoordinates(x, y, z));
                }
            }

            return inRange;
        }

        public void GetNeighborsNonAlloc(VectorHex[] sixNeighbors)
        {
            GetNeighborsNonAlloc(this, sixNeighbors);
        }

        public static void GetNeighborsNonAlloc(VectorHex center, VectorHex[] outputLengthSix)
        {
            if (outputLengthSix == null)
            {
                LogIt.Error(typeof (VectorHex).Name, "GetNeighborsNonAlloc needs to be passed an existing array to store values.");
                return;
            }

            // The method still continues after this error. A shorter array gets only the first
            // entries in the order below. A longer array keeps whatever is already stored past
            // index 5.
            if (outputLengthSix.Length != 6)
            {
                LogIt.Error(typeof (VectorHex).Name, "Expected array length 6! Smaller arrays will be missing values. Longer arrays will have junk values.");
            }

            //Y = -(x+z), up/down left/right
            //assuming hex is pointy up
            if (outputLengthSix.Length >= 1) outputLengthSix[0] = center + Right;
            // Fill order runs counterclockwise from Right: Right, UpRight, UpLeft, Left, DownLeft,
            // DownRight.
            if (outputLengthSix.Length >= 2) outputLengthSix[1] = center + UpRight;
            if (outputLengthSix.Length >= 3) outputLengthSix[2] = center + UpLeft;
            if (outputLengthSix.Length >= 4) outputLengthSix[3] = center + Left;
            if (outputLengthSix.Length >= 5) outputLengthSix[4] = center + DownLeft;
            if (outputLengthSix.Length >= 6) outputLengthSix[5] = center + DownRight;
        }

        public override string ToString()
        {
            // Prints all three views; the OddR pair is the same value as col and row.
            return string.Format("VectorHex [Axial({0}, {1}), OddR({2}, {3}), Cube({4}, {5}, {6})]", Q, R, col, row, X, Y, Z);
        }

        /// <summary>
        /// Unknown is the enum's default value, and RotateAround rejects it when a non-zero turn is
        /// requested.
        /// </summary>
        public enum RotateDirection
        {
            Unknown,
            CounterClockwise,
            Clockwise
        }
    }
}
