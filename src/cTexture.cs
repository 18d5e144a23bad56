using System;
using System.Drawing;

namespace Gunrox
{
    /// <summary>
    /// A bitmap loaded from a file, keyed by its lower-cased file name for lookups in
    /// Program.Texture.
    /// </summary>
    class cTexture
    {
        #region private variables

        private string _name;
        private Bitmap _bmp;

        #endregion

        #region Constructors
        public cTexture(string FileName)
        {
            _bmp = new Bitmap(FileName);
            _name = Program.GetFileName(FileName).ToLower();
        }
        #endregion

        #region Public properties
        public string TextureName
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Return texture image (only for DRAWING)
        /// </summary>
        public Image Image
        {
            get
            {
                return _bmp;
            }
        }

        /// <summary>
        /// Return texture bitmap
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return _bmp;
            }
        }
        #endregion

        #region Public Methods

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Cut just one image from texture, to get image from texture, use .Image to get texture image
        /// </summary>
        public void Cut(int textureoffsetx , int textureoffsety , int width, int height)
        {
            // Replaces the bitmap with the cut region. The name stays the file's, and the full
            // sheet is no longer reachable from this object.
            Bitmap b = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(b);
            g.DrawImage(this.Image, new Rectangle(0, 0, width, height), new Rectangle(textureoffsetx, textureoffsety, width, height), GraphicsUnit.Pixel);
            _bmp = b;
        }


        /// <summary>
        /// Cloning real image X times
        /// </summary>
        public Image CloneByX(int count)
        {
            int destX = 0;
            // Places count copies side by side, so a 16x16 star with count 3 gives 48x16. count
            // must be positive, because a zero width makes Bitmap throw.
            Bitmap b = new Bitmap(_bmp.Width * count, _bmp.Height);
            Graphics g = Graphics.FromImage(b);
            for (int i = 0; i < count; i++)
            {
                g.DrawImage(this.Image, destX, 0);
                destX += _bmp.Width;
            }
            return b;
        }
        #endregion

    }
}
