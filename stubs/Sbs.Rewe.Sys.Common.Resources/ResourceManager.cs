// Stand-in for Sbs.Rewe.Sys.Common.Resources (the host's icon library): every icon is a blank
// placeholder of the asked size.
using System.Drawing;
using System.IO;

namespace Sbs.Rewe.Sys.Common.Resources
{
    public enum ImageConst
    {
        CultureInfoDataDelete
    }

    public enum IconSize
    {
        Size16x16 = 16
    }

    public static class ResourceManager
    {
        /// <summary>
        /// Gives a blank (fully transparent) icon of the given size.
        /// </summary>
        public static Icon GetIcon(ImageConst image, IconSize size)
        {
            int side = (int)size;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // ICO header and the one directory entry
            writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
            writer.Write((byte)side); writer.Write((byte)side); writer.Write((byte)0); writer.Write((byte)0);
            writer.Write((short)1); writer.Write((short)32);
            int maskRow = (side + 31) / 32 * 4;
            writer.Write(40 + side * side * 4 + side * maskRow); writer.Write(22);
            // BITMAPINFOHEADER, height doubled for the mask, then the pixels and the mask, all zero
            writer.Write(40); writer.Write(side); writer.Write(side * 2);
            writer.Write((short)1); writer.Write((short)32);
            writer.Write(new byte[24 + side * side * 4 + side * maskRow]);
            stream.Position = 0;
            return new Icon(stream);
        }
    }
}
