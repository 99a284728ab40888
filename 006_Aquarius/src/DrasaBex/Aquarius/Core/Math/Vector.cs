/*
 * Plain float vectors: Vector3 holds the three floats that ReadPoints takes from each 12-byte
 * native point, and Vector2 holds two.
 */
namespace DrasaBex.Aquarius.Core.Math
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            // Numbers format in the current culture, so a point (1.5, 2, 3) can print as "(1,5, 2,
            // 3)" under a comma-decimal culture.
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
