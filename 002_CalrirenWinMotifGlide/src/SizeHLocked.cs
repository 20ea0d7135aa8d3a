/*
 * Holds a width and a height where only the width can change after construction, since Height has
 * no setter.
 */
namespace Calriren.Win.Motif.Glide
{
    public struct SizeHLocked
    {
        public SizeHLocked(int width, int height)
        {
            this._h = height;
            this._w = width;
        }

        public int Height { get { return this._h; } }
        public int Width { get { return this._w; } set { this._w = value; } }

        private int _h, _w;
    }
}
