/*
 * Checks the library behaviour the game relies on: gesture recognition from queued touches,
 * filtering by touch rect, texture lifetime in the texture manager, a button sprite's listen rect
 * and enable toggle, and lookup of embedded shaders. Each test starts from the constructor, which
 * clears the previous program's singletons and gesture listeners and makes sure a graphics context
 * exists. Touches go straight into Pyg_TouchInput and are processed at once, so gestures land in
 * the shared events list without stepping any game frames.
 */
using System.Collections.Generic;
using System.Threading;
using PSM_Pygmy_Lib;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Xunit;

namespace DraraNex.Tests
{
    // The rules of the library that the game's jobs rest on: gestures, textures, shaders, and
    // the game's button sprite that listens through them.
    public class LibraryTests
    {
        public LibraryTests()
        {
            Game.Shutdown();
            // The texture and shader tests need a live graphics context, and an instance left by
            // an earlier test is reused instead of being initialised again.
            if (Pyg_Graphics.mpInstance == null || Pyg_Graphics.mpInstance.GContext == null)
                new Pyg_Graphics().Init(PixelFormat.Rgba, PixelFormat.Depth24Stencil8);
        }

        /// <summary>
        /// The listener delegates fill this list in call order, so an assertion checks both which
        /// gestures fired and that no other one did.
        /// </summary>
        readonly List<string> events = new List<string>();

        Pyg_GestureListener Listen(float x, float y, float w, float h)
        {
            var listener = new Pyg_GestureListener();
            listener.Init(new Pyg_RectF(x, y, new Vector2(w, h)));
            listener.EnableDetector(DetectorType.TapDetector);
            listener.EnableDetector(DetectorType.LongPressDetector);
            listener.EnableDetector(DetectorType.DragDetector);
            listener.RegisterDelegate((GestureEvent_TapUp)((a, b) => events.Add("tap")));
            listener.RegisterDelegate((GestureEvent_LongPStart)(p => events.Add("long")));
            listener.RegisterDelegate((GestureEvent_DragStart)(p => events.Add("drag")));
            Pyg_TouchInput.RegisterGestureListener(listener);
            return listener;
        }

        static void Finger(TouchStatus status, float x, float y)
        {
            // Pixels map to the -0.5 to 0.5 range that TouchData uses, so x=100 becomes
            // 100/960-0.5, about -0.396. Gestures are processed on every call, so each touch sees
            // the state the previous one left.
            Pyg_TouchInput.QueueTouchData(new TouchData { Status = status, X = x / 960f - 0.5f, Y = y / 544f - 0.5f, ID = 3 });
            Pyg_TouchInput.ProcessGestures();
        }

        [Fact]
        public void GesturesTellTapLongPressAndDragApart()
        {
            var listener = Listen(0, 0, 960, 544);
            try
            {
                Finger(TouchStatus.Down, 100, 100);
                // A shift of 2 px by 1 px between down and up still counts as a tap.
                Finger(TouchStatus.Up, 102, 101);
                Assert.Equal(new[] { "tap" }, events);

                events.Clear();
                Finger(TouchStatus.Down, 100, 100);
                // Holding past the tap wait plus 100 ms turns the press into a long press, and the
                // assertion expects no tap from the Up that follows.
                Thread.Sleep(Pyg_TouchInput.GESTURE_TAP_UP_WAIT_MS + 100);
                Finger(TouchStatus.Move, 101, 100);
                Finger(TouchStatus.Up, 101, 100);
                Assert.Equal(new[] { "long" }, events);

                events.Clear();
                Finger(TouchStatus.Down, 100, 100);
                // Moving 20 px beyond the long-press range turns the press into a drag.
                Finger(TouchStatus.Move, 100 + Pyg_TouchInput.GESTURE_LONGPRESS_MAX_RANGE + 20, 100);
                Finger(TouchStatus.Up, 200, 100);
                Assert.Equal(new[] { "drag" }, events);
            }
            finally { Pyg_TouchInput.DeregisterGestureListener(listener); }
        }

        [Fact]
        public void TouchOutsideTheRectReachesNoListener()
        {
            // The rect covers 600 to 700 by 400 to 500 pixels, so (100,100) falls outside and
            // (650,450) falls inside.
            var listener = Listen(600, 400, 100, 100);
            try
            {
                Finger(TouchStatus.Down, 100, 100);
                Finger(TouchStatus.Up, 100, 100);
                Assert.Empty(events);

                Finger(TouchStatus.Down, 650, 450);
                Finger(TouchStatus.Up, 650, 450);
                Assert.Equal(new[] { "tap" }, events);
            }
            finally { Pyg_TouchInput.DeregisterGestureListener(listener); }
        }

        [Fact]
        public void TextureManagerKeepsAReferencedTextureThroughCleanUp()
        {
            var textures = new Pyg_TextureManager();
            // The manager keys the texture by file name alone, and the 960 width comes from the
            // PNG header.
            textures.LoadTexture("Application/res/menu/help_1.png");
            Assert.True(textures.IsTextureLoaded("help_1.png"));
            // A second load under a name in use fails and leaves no texture behind.
            Assert.Throws<System.ArgumentException>(() => textures.LoadTexture("Application/res/menu/help_1.png"));
            Assert.Equal(1, textures.TextureCount);
            Assert.Equal(960, textures.GetTexture("help_1.png").Width);

            // The test expects the texture to survive this CleanUp and to go only after Release.
            textures.RemoveTexture("help_1.png");
            textures.CleanUp();
            Assert.True(textures.IsTextureLoaded("help_1.png"));

            textures.Release("help_1.png");
            textures.CleanUp();
            Assert.False(textures.IsTextureLoaded("help_1.png"));
        }

        [Fact]
        public void AButtonSpriteListensOnItsTouchRectAndCanBeTurnedOffAndOn()
        {
            var batch = new Pyg_QuadBatch_PTC_424();
            batch.Init(4, true);
            batch.Create(Pyg_Graphics.ShaderMgr.GetShader("PygShaderBasic.cgx"), new Texture2D(64, 64, false, PixelFormat.Rgba), -1);
            var sprite = new CSprite();
            // The third rect is the listen rect, and its Left of 600 is asserted below.
            sprite.Create(batch, new Pyg_RectF(0, 0, 64, 64), new Pyg_RectF(0, 0, 100, 100), new Pyg_RectF(600, 400, 700, 500));
            try
            {
                Assert.Equal(600f, sprite.ListenRect.Left);
                sprite.IsEnabled = false;
                sprite.IsEnabled = true;
                // The test passes if the touch on the re-enabled sprite completes without
                // throwing; no event is asserted.
                Finger(TouchStatus.Down, 650, 450);
                Finger(TouchStatus.Up, 650, 450);
            }
            finally { sprite.Destroy(); }
        }

        [Fact]
        public void ShaderManagerFindsItsFiveEmbeddedShaders()
        {
            var shaders = new Pyg_ShaderManager();
            shaders.Init();
            // Each of the five names must give back a shader whose Shader is set.
            foreach (string name in new[] { "PygShaderBasic.cgx", "PygShaderAlphaStencil.cgx", "PygShaderTileSprite.cgx", "PygShaderMask.cgx", "PygShaderTileSpriteNega.cgx" })
                Assert.NotNull(shaders.GetShader(name).Shader);
        }
    }
}
