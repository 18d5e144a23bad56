/*
 * Tests Program.LoadData against the game directory in Stub.GameDir: items, types, per-item
 * textures cut from shared texture files, the star image, and removal of the temp folder. It also
 * checks that ExtractFile reports failure for an absent archive. A status callback records every
 * loading message so the last one can be checked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace Gunrox.Tests
{
    public class LoadDataTests
    {
        [Fact]
        public void LoadsStuffTexturesTypesAndStarFromTheGameDirectory()
        {
            List<string> status = new List<string>();
            Program.Config.GAMEDIR = Stub.GameDir;
            Program.OnStatusChanged = (s, e) => status.Add((string)s);

            Assert.True(Program.LoadData());

            Assert.Equal("Data loading complete", status[status.Count - 1]);
            Assert.Equal(new[] { "stuff.armor.helmet", "stuff.armor.vest", "stuff.note.mine", "stuff.weapon.colt", "stuff.weapon.shotgun" }, Program.Stuff.Select(s => s.description).OrderBy(d => d));
            Assert.Equal(new[] { "armor", "note", "weapon" }, Program.StuffType);
            HashSet<int> colours = new HashSet<int>();
            foreach (cStuff item in Program.Stuff)
            {
                // A zero mesh width marks an item without a picture, and such an item must have no
                // texture.
                if (item.MeshWidth == 0)
                {
                    Assert.Null(item.Texture);
                    continue;
                }
                Bitmap b = (Bitmap)item.Texture;
                Assert.Equal(new Size(item.MeshWidth, item.MeshHeight), b.Size);
                // each mesh is one flat colour of its own in the stub's textures
                int colour = b.GetPixel(0, 0).ToArgb();
                Assert.Equal(colour, b.GetPixel(b.Width - 1, b.Height - 1).ToArgb());
                // HashSet.Add returns false on a repeat, so two items sharing a colour would mean
                // one was cut from the wrong region.
                Assert.True(colours.Add(colour), item.description + " shows another item's colour");
            }
            // Four distinct colours means four of the five items carry a texture.
            Assert.Equal(4, colours.Count);
            Assert.Equal(new[] { "armor.png", "weapons.png" }, Program.Texture.Select(t => t.TextureName).OrderBy(n => n));
            Assert.Equal(new Size(16, 16), Program.tStar.Image.Size);
            Assert.False(Directory.Exists(Program.TEMPDIR));
        }

        [Fact]
        public void ExtractFileOfAMissingFileFails()
        {
            Assert.False(Program.ExtractFile(Path.Combine(Stub.GameDir, "missing.paq"), Program.TEMPDIR));
        }
    }
}
