using System;
using System.Linq;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace PSM_Pygmy_Lib
{
    /// <summary>
    /// Float rectangle stored as top-left corner plus width and height; Right and Bottom are
    /// derived, so only Left, Top, Width and Height can be set.
    /// </summary>
    public class Pyg_RectF
    {

        /************** BEGIN Class Members ***************/
        private float mSubtractor = 0.0f; //Subtract one from wdith and height if those values are greater than one. For some reason that is necessary.
        private float mL;   //X-Coord of top-left corner
        private float mT;   //Y-Coord of top-left corner
        private float mHeight;
        private float mWidth;


        /************** BEGIN Class Properties ****************/

        //The following four properties' names are counter-intuitive, I know, but are neces
        //        sary to conform with the Pygmy Framework the this port is based on.
        public float Left
        {
            set 
            {
                mL = value;
            }
            get
            {
                return mL;
            }
        }
        public float Right
        {
            get
            {
                // Right is inclusive: a rect at Left 10 with Width 5 gives Right 14, not 15, once
                // the subtractor is 1.
                return mL + mWidth - mSubtractor;
            }
        }
        public float Top
        {
            set 
            {
                mT = value;
            }
            get
            {
                return mT;
            }
        }
        public float Bottom
        {
            get
            {
                // Same inclusive rule as Right: Top 0 with Height 1 gives Bottom 1, while Height 2
                // gives Bottom 1 too, since the subtractor becomes 1.
                return mT + mHeight - mSubtractor;
            }
        }
        public float Height
        {
            set 
            {
                // The subtractor is shared by both axes, so whichever of Width or Height is set
                // last decides it for both Right and Bottom.
                mHeight = value;
                //Use the subtractor to remove extraneous pixel from w and h if h is greater than 1
                if (mHeight > 1)
                    mSubtractor = 1;
                else
                    mSubtractor = 0;
            }
            get
            {
                return mHeight;
            }
        }
        public float Width
        {
            set 
            {
                mWidth = value;
                //Use the subtractor to remove extraneous pixel from w and h if w is greater than 1
                if (mWidth > 1)
                    mSubtractor = 1;
                else
                    mSubtractor = 0;
            }
            get
            {
                return mWidth;
            }
        }


        /* Return the mid-points of this rect */
        public float MidPointX
        {
            get
            {
                // Midpoint of the inclusive span: Left 0 with Width 10 gives (10 - 1) * 0.5 = 4.5.
                return mL + ((mWidth - mSubtractor) * 0.5f);
            }
        }
        public float MidPointY
        {
            get
            {
                return mT + ((mHeight - mSubtractor) * 0.5f);
            }
        }
        /* Return the Vector2 That reperesents the current top-left corner */
        public Vector2 v2TopLeft
        {
            get 
            {
                return new Vector2(mL, mT);
            }
        }

        /* Return the Vector2 that reresents the current bottom-right corner */
        public Vector2 v2BottomRight
        {
            get
            {
                return new Vector2(Right, Bottom);
            }
        }

        /* Return the Vetor2 that represetns the Width and Height (Same as CW-convert)*/
        public Vector2 v2WidthHeight
        {
            get
            {
                return new Vector2(Width, Height);
            }
        }

        public float AspectRatio
        {
            get
            {
                // A zero width or height returns 0 rather than dividing by zero or returning a
                // ratio of zero width.
                if (mWidth != 0 && mHeight != 0)
                {
                    return mWidth / mHeight;
                }
                else
                    return 0;
            }
        }

        /************** BEGIN Class Constructor Methods ***************/

        //Initialize this object with all values at zero:
        public Pyg_RectF() : this(0f, 0f, 0f, 0f)
        { }

        //Initialize this object at the position that pRect currently rests:
        public Pyg_RectF(Pyg_RectF pRect) : this(pRect.Left, pRect.Top, pRect.Right, pRect.Bottom)
        { }

        //Initialize this object with left and top corrdinates,
        //  and bottom-right coordinates as a Vector2
        public Pyg_RectF(Vector2 v2TopLeft, Vector2 v2BottomRight) : this(v2TopLeft.X, v2TopLeft.Y, v2BottomRight.X, v2BottomRight.Y)
        { }

        //Initialize this object with four integers for each position:
        public Pyg_RectF(int left, int top, int right, int bottom) : this((float)left, (float)top, (float)right, (float)bottom)
        { }

        //Initialize this object with left and top floats, with width and height from Vector2:
        public Pyg_RectF(float left, float top, Vector2 v2WidthHeight)
        {
            // Writes the fields directly, so the subtractor stays at its default of 0 here and
            // Right equals Left plus Width exactly.
            mL = left;
            mT = top;
            mWidth = v2WidthHeight.X;
            mHeight = v2WidthHeight.Y;
        }

        //Initialize this object with four floats for each position:
        public Pyg_RectF(float left, float top, float right, float bottom)
        {
            // Width and Height come from the field writes below, not the setters, so the
            // subtractor is left at 0 for rects built this way.
            Left = left;
            Top = top;
            mWidth = right - left;
            mHeight = bottom - top;
        }

        /************** BEGIN Class Methods ***************/

        /* Return true if the coordinate (x,y) exists within this rect */
        public bool Contains(float x, float y)
        {
            // Both edges are inclusive, so a point lying exactly on Right or Bottom counts as
            // inside.
            if (x >= Left &&
                x <= Right &&
                y >= Top &&
                y <= Bottom)
                return true;
            else
                return false;
        }

        /* Overload for passing in a Vector2 rather than floats */
        public bool Contains(Vector2 v2Point)
        {
            return Contains(v2Point.X, v2Point.Y);
        }

        /* Convert 0.0-1.0 Rects to Pixel-Relate Screen Sizes */
        public void ConvertRelativeToPixel()
        {
            //Conver to Pixel Values based on the dimensions of the Screens:
            float sw = Pyg_Graphics.mpInstance.GContext.Screen.Width;
            // Reads the screen size from the shared graphics instance, which must be created
            // before this is called.
            float sh = Pyg_Graphics.mpInstance.GContext.Screen.Height;

            // The new origin is worked out into temporaries first; for example, 0.25 on a 960-wide
            // screen becomes 240.
            float tmpML = mL * sw;
            float tmpMT = mT * sh;
            mWidth *= sw;
            mHeight *= sh;
            mL = tmpML;
            mT = tmpMT;
        }

        /* Convert Pixle-Relative Screen Sizes to 0.0-1.0 Rects */
        public void ConvertPixelToRelative(float pixelWidth, float pixelHeight)
        {
            // A pixel width or height of zero gives infinity or NaN, since nothing here checks it.
            float relLeft = mL / pixelWidth;
            float relTop = mT / pixelHeight;
            mWidth /= pixelWidth;
            mHeight /= pixelHeight;
            mL = relLeft;
            mT = relTop;
        }

        /* Scale the rect by using the center point as the stationary point */
        public void ScaleAboutCenter(float fScale)
        {
            // The centre is captured before scaling because MidPointX depends on the width that is
            // about to change.
            float oldCPX = this.MidPointX;
            float oldCPY = this.MidPointY;

            mHeight *= fScale;
            mWidth *= fScale;

            // Uses the raw half-width with no subtractor, so the result can shift half a pixel
            // against the MidPoint values.
            mL = oldCPX - mWidth / 2.0f;
            mT = oldCPY - mHeight / 2.0f;
        }

        public bool InteresectsRect(Pyg_RectF pRect)
        {
            // Edges touching counts as overlap, because the tests use strict greater-than and
            // less-than.
            bool bNoIntersect =
                (pRect.Left > Right ||
                pRect.Right < Left ||
                pRect.Top > Bottom ||
                pRect.Bottom < Top);

            return !bNoIntersect;
        }
    }
} //end namespace PSM_Pygmy_Lib
