// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Sce.PlayStation.Core.Graphics
{
    public enum PixelFormat { None, Rgba, Rgba4444, Rgb565, Depth24Stencil8 }
    public enum VertexFormat { None, Float2, Float3, Float4 }
    public enum DrawMode { Triangles, TriangleFan }
    public enum EnableMode { None, Blend, CullFace, DepthTest, Dither, PolygonOffsetFill, ScissorTest, StencilTest, All }
    public enum BlendFuncMode { Add }
    public enum BlendFuncFactor { SrcAlpha, OneMinusSrcAlpha }
    public enum ClearMask { All }
    public enum StencilFuncMode { Never, Always }
    public enum StencilOpMode { Keep, Replace }

    public class FrameBuffer
    {
        /// <summary>
        /// The size is fixed at 960x544 in this stub, whatever display the program runs on; the
        /// real frame buffer reports the size of its screen.
        /// </summary>
        public int Width { get { return 960; } }
        public int Height { get { return 544; } }
        public float AspectRatio { get { return 960 / 544f; } }
    }

    // Keeps the render state and draws nothing. SwapBuffers counts and paces frames.
    public class GraphicsContext : IDisposable
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static long lastTick;

        // Number of SwapBuffers calls so far (process-wide); Touch replays its script against it.
        public static int FrameCount { get; set; }

        public FrameBuffer Screen { get; } = new FrameBuffer();

        float[] clearColor = new float[4];
        readonly HashSet<EnableMode> enabled = new HashSet<EnableMode>();
        BlendFuncMode blendMode; BlendFuncFactor blendSrc, blendDst;
        StencilFuncMode stencilFunc; int stencilRef, stencilMask, stencilWriteMask;
        StencilOpMode stencilFail, stencilDepthFail, stencilPass;
        ShaderProgram shader;
        readonly Dictionary<int, VertexBuffer> vertexBuffers = new Dictionary<int, VertexBuffer>();
        readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();

        public void SetClearColor(float r, float g, float b, float a)
        {
            clearColor = new[] { Math.Clamp(r, 0f, 1f), Math.Clamp(g, 0f, 1f), Math.Clamp(b, 0f, 1f), Math.Clamp(a, 0f, 1f) };
        }

        public void Clear() { }
        public void Clear(ClearMask mask) { }

        public void Enable(EnableMode mode) { enabled.Add(mode); }
        public void Disable(EnableMode mode) { enabled.Remove(mode); }

        public void SetBlendFunc(BlendFuncMode mode, BlendFuncFactor src, BlendFuncFactor dst)
        {
            blendMode = mode; blendSrc = src; blendDst = dst;
        }

        public void SetStencilFunc(StencilFuncMode mode, int reference, int mask, int writeMask)
        {
            stencilFunc = mode; stencilRef = reference; stencilMask = mask; stencilWriteMask = writeMask;
        }

        public void SetStencilOp(StencilOpMode fail, StencilOpMode depthFail, StencilOpMode pass)
        {
            stencilFail = fail; stencilDepthFail = depthFail; stencilPass = pass;
        }

        public void SetShaderProgram(ShaderProgram program) { shader = program; }
        public void SetVertexBuffer(int index, VertexBuffer buffer) { vertexBuffers[index] = buffer; }
        public void SetTexture(int index, Texture texture) { textures[index] = texture; }
        /// <summary>
        /// Nothing is drawn here, unlike the real context, which renders the bound vertex buffers
        /// with the set shader and textures.
        /// </summary>
        public void DrawArrays(DrawMode mode, int first, int count) { }

        // PSM_NO_PACING=1: no sleeping. PSM_FRAME_LIMIT=N: exit(0) after the N-th call.
        public void SwapBuffers()
        {
            // No frame is shown here, while the real call presents the drawn frame; this stub only
            // counts frames and may sleep or end the process.
            FrameCount++;
            if (System.Environment.GetEnvironmentVariable("PSM_NO_PACING") != "1")
            {
                // Sleep to the next 1/60 s tick, one frame per tick at most.
                long period = Stopwatch.Frequency / 60;
                long now = clock.ElapsedTicks;
                lastTick = Math.Max(now / period, lastTick) + 1;
                int ms = (int)Math.Ceiling((lastTick * period - now) * 1000.0 / Stopwatch.Frequency);
                if (ms > 0)
                    Thread.Sleep(ms);
            }
            int limit;
            if (int.TryParse(System.Environment.GetEnvironmentVariable("PSM_FRAME_LIMIT"), out limit) && FrameCount >= limit)
                System.Environment.Exit(0);
        }

        public void Dispose() { }
    }

    public class Texture : IDisposable
    {
        public PixelFormat Format { get; protected set; }
        public int Width { get; protected set; }
        public int Height { get; protected set; }
        public void Dispose() { }
    }

    public class Texture2D : Texture
    {
        // The file must exist; the size comes from its PNG header.
        public Texture2D(string path, bool mipmap, PixelFormat format)
        {
            string full = PsmFiles.Require(path);
            int w, h;
            PsmFiles.PngSize(full, out w, out h);
            Width = w; Height = h; Format = format;
            Console.WriteLine("[texture] load " + Path.GetFileName(full));
        }

        public Texture2D(int width, int height, bool mipmap, PixelFormat format)
        {
            Width = width; Height = height; Format = format;
        }

        /// <summary>
        /// The pixels are dropped in this stub, where the real Texture2D uploads them, so textures
        /// filled in code stay empty.
        /// </summary>
        public void SetPixels(int level, byte[] pixels, PixelFormat format) { }
        public void SetPixels(int level, byte[] pixels) { }
    }

    // Keeps attribute/uniform bindings and uniform values; compiles nothing.
    public class ShaderProgram : IDisposable
    {
        readonly Dictionary<string, int> attributes = new Dictionary<string, int>();
        readonly Dictionary<string, int> uniforms = new Dictionary<string, int>();
        readonly Dictionary<int, object> uniformValues = new Dictionary<int, object>();

        /// <summary>
        /// The code is ignored; the real constructor compiles the shader program from it.
        /// </summary>
        public ShaderProgram(byte[] code) { }

        // The file must exist.
        public ShaderProgram(string path) { PsmFiles.Require(path); }

        /// <summary>
        /// An unknown name gets the next free index in this stub, whereas the real program looks
        /// the name up among its compiled attributes.
        /// </summary>
        public int FindAttribute(string name)
        {
            int index;
            if (!attributes.TryGetValue(name, out index))
                attributes[name] = index = attributes.Count;
            return index;
        }

        public void SetAttributeBinding(int index, string name) { attributes[name] = index; }
        public void SetUniformBinding(int index, string name) { uniforms[name] = index; }

        public void SetUniformValue(int index, ref Matrix4 value) { uniformValues[index] = value; }
        public void SetUniformValue(int index, float[] value) { uniformValues[index] = (float[])value.Clone(); }

        public void SetUniformValue(int index, Vector2[] value, int to, int from, int count)
        {
            uniformValues[index] = (Vector2[])value.Clone();
        }

        public void Dispose() { }
    }

    // Keeps the last vertex and index data; uploads nothing.
    public class VertexBuffer : IDisposable
    {
        readonly VertexFormat[] formats;
        Array vertices;
        readonly Dictionary<int, float[]> streams = new Dictionary<int, float[]>();
        ushort[] indices;
        readonly int vertexCount, indexCount;

        public VertexBuffer(int vertexCount, int indexCount, params VertexFormat[] formats)
        {
            this.vertexCount = vertexCount; this.indexCount = indexCount; this.formats = formats;
        }

        public VertexBuffer(int vertexCount, VertexFormat format1, VertexFormat format2)
            : this(vertexCount, 0, format1, format2) { }

        public void SetVertices(Array vertices) { this.vertices = vertices; }
        public void SetVertices(int stream, float[] vertices) { streams[stream] = vertices; }
        public void SetIndices(ushort[] indices) { this.indices = indices; }
        public void Dispose() { }
    }
}
