/*
 * Supplies Droid Sans fonts from an embedded resource, creating at most one Font per cached slot
 * and handing the same instance to every caller. The font data is loaded into a private font
 * collection on the first request. Each size is then built from that collection's first family the
 * first time it is asked for.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace Calriren.Win.Motif.Glide
{
    public class GlideFont
    {
        private static PrivateFontCollection MYpfc = new PrivateFontCollection();

        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

        /// <summary>
        /// Sizes 8 to 12, 14, 16, 18 and 20 each have their own cached field. Every other size
        /// shares fnt24, so whichever unlisted size is requested first is the font that every later
        /// unlisted request receives, 24 included.
        /// </summary>
        public static Font DroidSans(int fontSize)
        {
            switch (fontSize)
            {
                case 8:
                    if (fnt8 == null)
                        fnt8 = LoadFont(fontSize);
                    return fnt8;
                case 9:
                    if (fnt9 == null)
                        fnt9 = LoadFont(fontSize);
                    return fnt9;
                case 10:
                    if (fnt10 == null)
                        fnt10 = LoadFont(fontSize);
                    return fnt10;
                case 11:
                    if (fnt11 == null)
                        fnt11 = LoadFont(fontSize);
                    return fnt11;
                case 12:
                    if (fnt12 == null)
                        fnt12 = LoadFont(fontSize);
                    return fnt12;
                case 14:
                    if (fnt14 == null)
                        fnt14 = LoadFont(fontSize);
                    return fnt14;
                case 16:
                    if (fnt16 == null)
                        fnt16 = LoadFont(fontSize);
                    return fnt16;
                case 18:
                    if (fnt18 == null)
                        fnt18 = LoadFont(fontSize);
                    return fnt18;
                case 20:
                    if (fnt20 == null)
                        fnt20 = LoadFont(fontSize);
                    return fnt20;
                default:
                    if (fnt24 == null)
                        fnt24 = LoadFont(fontSize);
                    return fnt24;
            }
        }

        private static Font LoadFont(int fontSize)
        {
            // The font is registered once, from a byte array that stays pinned for good: the
            // private font collection keeps reading it for as long as it lives. GDI makes its own
            // copy.
            if (MYpfc.Families.Length == 0)
            {
                // An empty collection means the resource has not been registered yet; later calls
                // skip straight to building the Font.
                byte[] data = Resources.DroidSans;
                IntPtr fontData = GCHandle.Alloc(data, GCHandleType.Pinned).AddrOfPinnedObject();
                uint dummy = 0;
                MYpfc.AddMemoryFont(fontData, data.Length);
                AddFontMemResourceEx(fontData, (uint)data.Length, IntPtr.Zero, ref dummy);
            }
            // The size is in points, the default unit of this Font constructor, and the family is
            // the first one the resource added to the collection.
            return new Font(MYpfc.Families[0], fontSize);
        }

        /// <summary>
        /// These fields are filled lazily by DroidSans and never reset, so each Font lives for the
        /// whole process.
        /// </summary>
        private static Font fnt8;
        private static Font fnt9;
        private static Font fnt10;
        private static Font fnt11;
        private static Font fnt12;
        private static Font fnt14;
        private static Font fnt16;
        private static Font fnt18;
        private static Font fnt20;
        private static Font fnt24;
    }
}
