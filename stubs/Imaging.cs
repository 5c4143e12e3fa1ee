// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;

namespace Sce.PlayStation.Core.Imaging
{
    public enum ImageMode { Rgba }
    public enum FontAlias { System }
    public enum FontStyle { Regular }

    public struct ImageColor
    {
        public int R, G, B, A;
        public ImageColor(int r, int g, int b, int a) { R = r; G = g; B = b; A = a; }
    }

    public struct ImagePosition
    {
        public int X, Y;
        public ImagePosition(int x, int y) { X = x; Y = y; }
    }

    public struct ImageSize
    {
        public int Width, Height;
        public ImageSize(int width, int height) { Width = width; Height = height; }
    }

    public struct ImageRect
    {
        public int X, Y, Width, Height;
        public ImageRect(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    // Knows its size only; drawing does nothing and the pixels read back are zero.
    public class Image : IDisposable
    {
        public ImageSize Size { get; private set; }

        // The file must exist; the size comes from its PNG header.
        public Image(string path)
        {
            int w, h;
            PsmFiles.PngSize(PsmFiles.Require(path), out w, out h);
            Size = new ImageSize(w, h);
        }

        public Image(ImageMode mode, ImageSize size, ImageColor color) { Size = size; }

        public void Decode() { }
        public Image Crop(ImageRect rect) { return new Image(ImageMode.Rgba, new ImageSize(rect.Width, rect.Height), new ImageColor()); }
        public void DrawImage(Image image, ImagePosition position) { }
        public void DrawText(string text, ImageColor color, Font font, ImagePosition position) { }
        public void DrawRectangle(ImageColor color, ImageRect rect) { }
        public void ReadBuffer(byte[] buffer) { Array.Clear(buffer); }
        public void Dispose() { }
    }

    public class Font : IDisposable
    {
        public int Size { get; private set; }

        public Font(FontAlias alias, int size, FontStyle style) { Size = size; }

        // Half the font size per character.
        public int GetTextWidth(string text) { return Size * (text == null ? 0 : text.Length) / 2; }

        public void Dispose() { }
    }
}
