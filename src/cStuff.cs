/*
 * Wraps one XML item node. The constructor reads the id, description, texture path and the
 * optional mesh size and texture offset, and derives the type from the description through
 * Program. Lookups catch their exceptions and fall back to an empty string or zero.
 * PrecacheTexture, called separately, finds the texture in Program's list and copies the
 * mesh-sized region into a bitmap, which Texture then returns; otherwise Texture stays null.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Gunrox
{
    class cStuff
    {
        private XmlNode _xml;
        private int _id;
        private string _description;
        private string _type;
        private string _texture;
        private int _mesh_width;
        private int _mesh_height;
        private int _textureoffsetx;
        private int _textureoffsety;

        private Bitmap _img;

        public cStuff(XmlNode node)
        {
            _xml = node;
            _id = GetInt("id");
            _description = GetString("description");
            _texture = Program.FixPathSlashes(Program.GetNodeText(node.SelectSingleNode("visual/texture")));
            // Reads the description property, so it has to run after _description is set above.
            _type = Program.GetStuffType(description);

            // If any mesh lookup throws, the fields after it stay 0, and a zero width or height
            // makes PrecacheTexture skip the item.
            try
            {
                XmlNode vnmesh = Program.SelectSingleNode(_xml, "visual/mesh");

                _mesh_width = Program.GetNodeInt(Program.FindNode(vnmesh, "width"));
                _mesh_height = Program.GetNodeInt(Program.FindNode(vnmesh, "height"));
                _textureoffsetx = Program.GetNodeInt(Program.FindNode(vnmesh, "textureoffsetx"));
                _textureoffsety = Program.GetNodeInt(Program.FindNode(vnmesh, "textureoffsety"));
            }
            catch
            {
                // mesh parameters are optional
            }
        }

        public override string ToString()
        {
            return this.description;
        }

        public string GetString(string parameter)
        {
            try
            {
                // Any exception while finding or reading the node yields an empty string.
                return Program.FindNode(_xml, parameter).InnerText;
            }
            catch { return String.Empty; }
        }

        public int GetInt(string parameter)
        {
            try
            {
                return Program.Obj2Int(Program.FindNode(_xml, parameter).InnerText);
            }
            catch { return 0; }
        }

        public float GetFloat(string parameter)
        {
            try
            {
                // Dots become commas before the current-culture parse, so "1.5" reads as 1.5 where
                // a comma is the decimal separator. Any failure returns 0.
                return float.Parse(Program.FindNode(_xml, parameter).InnerText.Replace('.', ','));
            }
            catch { return 0.0f; }
        }

        public int id { get { return _id; } }
        public string description { get { return _description; } }
        public string type { get { return _type; } }

        public string texture { get { return _texture; } } 
        public int MeshWidth { get { return _mesh_width; } }
        public int MeshHeight { get { return _mesh_height; } }
        public int TextureOffsetX { get { return _textureoffsetx; } }
        public int TextureOffsetY { get { return _textureoffsety; } }

        public Image Texture { get { return _img; } }

        public void PrecacheTexture()
        {
            int i = Program.GetTextureIndex(this.texture);

            // An index of -1 or a zero mesh size leaves _img null.
            if (i != -1 && _mesh_width > 0 && _mesh_height > 0)
            {
                cTexture texture = Program.Texture[i];

                _img = new Bitmap(MeshWidth, MeshHeight);

                Graphics g = Graphics.FromImage(_img);
                // For example, width 32, height 16 and offset (64, 0) copy texture pixels x 64–95,
                // y 0–15 into the bitmap at (0, 0).
                g.DrawImage(texture.Image, new Rectangle(0, 0, MeshWidth, MeshHeight), new Rectangle(_textureoffsetx, _textureoffsety, MeshWidth, MeshHeight), GraphicsUnit.Pixel);
            }
        }
    }
}
