// Stand-in for CsGL (the OpenGL binding, which no registry serves): this file hands calls to Mesa.
// Text drawn into the GL scene: GDI+ renders the string into a bitmap, and glBitmap draws its set
// pixels in the current colour at the current origin (glRasterPos3f(0,0,0) goes through the
// modelview and projection matrices, so callers place text with glTranslate as with CsGL).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace CsGL.OpenGL
{
    public class GDITextureFont
    {
        readonly Font font;
        readonly Dictionary<string, Glyphs> cache = new Dictionary<string, Glyphs>();

        class Glyphs
        {
            public int Width, Height, RowBytes;
            public byte[] Bits; // one bit per pixel, most significant first, rows bottom-up
        }

        public GDITextureFont(Font font)
        {
            this.font = font;
        }

        /// <summary>
        /// Draws text with its lower left corner at the current origin, in the current colour,
        /// at the font's size in pixels (the scale of the modelview matrix moves it, but does not
        /// resize it). Works inside display lists too.
        /// </summary>
        public void DrawString(string text)
        {
            if (string.IsNullOrEmpty(text) || font == null) return;
            int[] alignment = { 4 };
            OpenGL.glGetIntegerv(OpenGL.GL_UNPACK_ALIGNMENT, alignment);
            Glyphs glyphs = Render(text, Math.Max(1, alignment[0]));
            OpenGL.glRasterPos3f(0, 0, 0);
            OpenGL.glBitmap(glyphs.Width, glyphs.Height, 0, 0, glyphs.Width, 0, glyphs.Bits);
        }

        Glyphs Render(string text, int alignment)
        {
            Glyphs glyphs;
            if (cache.TryGetValue(text, out glyphs) && glyphs.RowBytes % alignment == 0) return glyphs;

            Size size;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(probe))
            {
                SizeF measured = g.MeasureString(text, font);
                size = new Size(Math.Max(1, (int)Math.Ceiling(measured.Width)), Math.Max(1, (int)Math.Ceiling(measured.Height)));
            }
            glyphs = new Glyphs { Width = size.Width, Height = size.Height };
            glyphs.RowBytes = ((size.Width + 7) / 8 + alignment - 1) / alignment * alignment;
            glyphs.Bits = new byte[glyphs.RowBytes * size.Height];
            using (Bitmap image = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Black);
                    g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    g.DrawString(text, font, Brushes.White, 0, 0);
                }
                for (int y = 0; y < size.Height; y++)
                {
                    int row = (size.Height - 1 - y) * glyphs.RowBytes; // GL rows run bottom-up
                    for (int x = 0; x < size.Width; x++)
                        if (image.GetPixel(x, y).G >= 128)
                            glyphs.Bits[row + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            }
            cache[text] = glyphs;
            return glyphs;
        }
    }
}
