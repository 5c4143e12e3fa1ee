/*
 * Keeps a 2D view rectangle that starts at the full screen size. Callers pan it with Translate and
 * scale it about a point with ZoomTo. Both keep it inside an optional bounds rectangle, and ZoomTo
 * also keeps it at or above a minimum size. The setters and getters build new Pyg_RectF objects
 * rather than passing the stored ones out. CalcOrthoPerspective runs last each frame: it takes the
 * current rectangle through the graphics view matrix and writes an orthographic projection into
 * the caller's matrix.
 */
using System;

namespace PSM_Pygmy_Lib
{
    public class Pyg_OrthoCamera
    {
        /// <summary>
        /// The current visible region in world units. ZoomTo replaces this object, while Translate
        /// changes its Left and Top in place.
        /// </summary>
        private Pyg_RectF mpRectViewWindow;

        public Object mpoCamMutex = null;

        /// <summary>
        /// While this stays null, Translate and ZoomTo skip every clamp and the view can move or
        /// grow without limit. Set it through SetViewBoundsWindow.
        /// </summary>
        private Pyg_RectF mpViewWindowBounds = null; //Bounds of the camera view.  Used to prevent, say, a camera panning outside the bounds of a map.

        //min zoom width and height
        private float mfMinZoomWidth = 0.0f;
        /// <summary>
        /// ZoomTo checks these limits only when a bounds rectangle is set. Both start at zero, so
        /// no minimum applies until SetMinWidthHeight is called.
        /// </summary>
        private float mfMinZoomHeight = 0.0f;

        /// <summary>
        /// Reads the screen size from Pyg_Graphics.mpInstance, so the graphics instance must exist
        /// before any camera is constructed.
        /// </summary>
        public Pyg_OrthoCamera()
        {
            mpRectViewWindow = new Pyg_RectF(0, 0, 
                            Pyg_Graphics.mpInstance.GContext.Screen.Width, 
                            Pyg_Graphics.mpInstance.GContext.Screen.Height);

            mpoCamMutex = new Object();
        }

        public void SetViewRect(Pyg_RectF pRectF)
        {
            mpRectViewWindow = new Pyg_RectF(pRectF);
        }

        public void GetViewRect(out Pyg_RectF pOutRect)
        {
            pOutRect = new Pyg_RectF(mpRectViewWindow);
        }

        public void GetViewBounds(out Pyg_RectF pBoundsRect)
        {
            pBoundsRect = new Pyg_RectF(mpViewWindowBounds);
        }

        public void SetMinWidthHeight(float fW, float fH)
        {
            mfMinZoomWidth = fW;
            mfMinZoomHeight = fH;
        }

        public Sce.PlayStation.Core.Vector2 GetMinWidthHeight()
        {
            return new Sce.PlayStation.Core.Vector2(mfMinZoomWidth, mfMinZoomHeight);
        }

        public void SetViewBoundsWindow(Pyg_RectF pRect)
        {
            mpViewWindowBounds = new Pyg_RectF(pRect);
        }

        /// <summary>
        /// Translates the camera (x and y of the view matrix), within the bounds of the window.
        /// </summary>
        /// <param name="v2Trans"></param>
        public void Translate(Sce.PlayStation.Core.Vector2 v2Trans)
        {
            // Example with bounds 0..1000 wide and a view 400 wide at Left 650: a pan of +50 gives
            // Left 700 and Right 1100. The right-edge test below then sets Left back to 600.
            mpRectViewWindow.Left += v2Trans.X;
            mpRectViewWindow.Top += v2Trans.Y;

            if (mpViewWindowBounds != null)
            {
                // Only one side is corrected per axis. If the view is wider than the bounds, the
                // left (or top) edge wins and the view still overhangs the far side.
                if (mpRectViewWindow.Left < mpViewWindowBounds.Left)
                {
                    mpRectViewWindow.Left = mpViewWindowBounds.Left;
                }
                else
                    if (mpRectViewWindow.Right > mpViewWindowBounds.Right)
                    {
                        mpRectViewWindow.Left = mpViewWindowBounds.Right - mpRectViewWindow.Width;
                    }

                if (mpRectViewWindow.Top < mpViewWindowBounds.Top)
                {
                    mpRectViewWindow.Top = mpViewWindowBounds.Top;
                }
                else
                    if (mpRectViewWindow.Bottom > mpViewWindowBounds.Bottom)
                    {
                        mpRectViewWindow.Top = mpViewWindowBounds.Bottom - mpRectViewWindow.Height;
                    }
            }
        }

        /// <summary>
        /// zooms into a specific point in the orthoview for the scale delta
        /// </summary>
        /// <param name="v2ZoomPoint"></param>
        public void ZoomTo(Sce.PlayStation.Core.Vector2 v2ZoomPoint, float scaleDelta)
        {
            // Each edge's distance from the zoom point is scaled by 1 + scaleDelta, so the zoom
            // point stays fixed. Example: Left 0, Right 400, point X 100, delta 0.5 gives l = 100
            // - 100*1.5 = -50 and r = 100 + 300*1.5 = 550, a width of 600. A negative delta
            // shrinks the view.
            float fScalePlusOne = 1 + scaleDelta;
            float l = v2ZoomPoint.X - Sce.PlayStation.Core.FMath.Abs(mpRectViewWindow.Left - v2ZoomPoint.X) * fScalePlusOne;
            float t = v2ZoomPoint.Y - Sce.PlayStation.Core.FMath.Abs(mpRectViewWindow.Top - v2ZoomPoint.Y) * fScalePlusOne;
            float r = v2ZoomPoint.X + Sce.PlayStation.Core.FMath.Abs(mpRectViewWindow.Right - v2ZoomPoint.X) * fScalePlusOne;
            float b = v2ZoomPoint.Y + Sce.PlayStation.Core.FMath.Abs(mpRectViewWindow.Bottom - v2ZoomPoint.Y) * fScalePlusOne;
            mpRectViewWindow = new Pyg_RectF(l, t, r, b);

            if (mpViewWindowBounds != null)
            {
                //first check dimensions
                if ((mpRectViewWindow.Width > mpViewWindowBounds.Width) || (mpRectViewWindow.Height > mpViewWindowBounds.Height))
                {
                    // An oversized view is reset to a fixed width, with its height taken from the
                    // screen aspect ratio.
                    mpRectViewWindow.Width = 800.0f;
                    mpRectViewWindow.Height = 800.0f / Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio;
                }

                if( (mpRectViewWindow.Width < mfMinZoomWidth) || (mpRectViewWindow.Height < mfMinZoomHeight) )
                {
                    // Both the width and the height are derived from the minimum width, with the
                    // height divided by the screen aspect ratio. The minimum height only serves as
                    // a trigger.
                    mpRectViewWindow.Width = mfMinZoomWidth;
                    mpRectViewWindow.Height = mfMinZoomWidth / Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio;
                }

                //then move to position within
                if (mpRectViewWindow.Left < mpViewWindowBounds.Left)
                {
                    // The same one-sided clamp as in Translate, applied after zooming so that an
                    // enlarged view is pushed back inside the bounds.
                    mpRectViewWindow.Left = mpViewWindowBounds.Left;
                }
                else
                    if (mpRectViewWindow.Right > mpViewWindowBounds.Right)
                    {
                        mpRectViewWindow.Left = mpViewWindowBounds.Right - mpRectViewWindow.Width;
                    }

                if (mpRectViewWindow.Top < mpViewWindowBounds.Top)
                {
                    mpRectViewWindow.Top = mpViewWindowBounds.Top;
                }
                else
                    if (mpRectViewWindow.Bottom > mpViewWindowBounds.Bottom)
                    {
                        mpRectViewWindow.Top = mpViewWindowBounds.Bottom - mpRectViewWindow.Height;
                    }
            }
        }

        /// <summary>
        /// This needs to be called after all setup and camera panning, etc.
        /// After this is called, call Pyg_Graphics.mpInstance.SetViewTransform to send view matrix for graphics.
        /// </summary>
        public void CalcOrthoPerspective(ref Sce.PlayStation.Core.Matrix4 m4RefMatrix)
        {
            // The view rectangle's top-left and bottom-right corners become the projection's edges
            // once they pass through the graphics view matrix.
            Sce.PlayStation.Core.Vector2 v2TL = new Sce.PlayStation.Core.Vector2(mpRectViewWindow.Left, mpRectViewWindow.Top);
            Sce.PlayStation.Core.Vector2 v2BR = new Sce.PlayStation.Core.Vector2(mpRectViewWindow.Right, mpRectViewWindow.Bottom);

            v2TL = Pyg_Graphics.mpInstance.mpm4View.TransformPoint(v2TL);
            v2BR = Pyg_Graphics.mpInstance.mpm4View.TransformPoint(v2BR);

            // The transformed bottom Y is passed as the bottom argument and the top Y as the top
            // argument. A larger Y therefore lies lower on screen, matching the rectangle's
            // Top/Bottom layout.
            m4RefMatrix = Sce.PlayStation.Core.Matrix4.Ortho(v2TL.X, v2BR.X, v2BR.Y, v2TL.Y, Pyg_Graphics.mpInstance.NearPlane, Pyg_Graphics.mpInstance.FarPlane);
        }
    }
}
