/*
 * Static helpers and state shared by all callers for drawing: depth constants that layer the arena
 * and HUD, quad vertex tables shifted by fixed offsets, references to unit lists, a Y-to-depth
 * mapping, an aspect-keeping fit of a rectangle to the screen, and one random source.
 */
using System;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class CUtil
	{
		/// <summary>
		/// Depths fall from 0.80 for the arena background to 0.08 for the front HUD layer, and the
		/// order of these values sets the layering.
		/// </summary>
		public const float ZDEPTH_ARENA_BG = 0.80f;
		public const float ZDEPTH_ARENA_ANIMALS_BACK = 0.79f;
		public const float ZDEPTH_ARENA_ANIMALS_FRONT = 0.20f;
		public const float ZDEPTH_ARENA_PROJECTILES = 0.18f;
		public const float ZDEPTH_ARENA_EFFECTS = 0.16f;
		public const float ZDEPTH_HUD_FADE = 0.14f;
		public const float ZDEPTH_HUD_BAR = 0.12f;
		public const float ZDEPTH_HUD_BUTTONS = 0.10f;
		public const float ZDEPTH_HUD_FRONT = 0.08f;

		
		
		
		public static Vector2 mpv2Center = new Vector2(0.00f, 0.00f);
		public static Vector2 mpv2HalfOffset = new Vector2(0.00f, -0.25f);
		public static Vector2 mpv2BigOffset = new Vector2(0.00f, -0.375f);
		
		private static System.Random mpRandom;
		/// <summary>
		/// Equals ZDEPTH_ARENA_ANIMALS_BACK minus ZDEPTH_ARENA_ANIMALS_FRONT (0.79 - 0.20), so
		/// YPosToZDepth spans exactly the animal band.
		/// </summary>
		private static float mfArenaDepthRange = 0.59000003f;
		
		/// <summary>
		/// Four corners of a unit quad as x, y, z, w, shifted by the offset vector; static
		/// initialisers run in text order, so the vectors above are set before these arrays read
		/// them.
		/// </summary>
		public static float[] mrgf16_OffsetCenter = {
			          -0.5f + mpv2Center.X, -0.5f + mpv2Center.Y, 0, 1,
			           0.5f + mpv2Center.X, -0.5f + mpv2Center.Y, 0, 1,
			           0.5f + mpv2Center.X, 0.5f + mpv2Center.Y, 0, 1,
			           -0.5f + mpv2Center.X, 0.5f + mpv2Center.Y, 0, 1                         
		    			};
		public static float[] mrgf16_OffsetHalf = {
			          -0.5f + mpv2HalfOffset.X, -0.5f + mpv2HalfOffset.Y, 0, 1,
			           0.5f + mpv2HalfOffset.X, -0.5f + mpv2HalfOffset.Y, 0, 1,
			           0.5f + mpv2HalfOffset.X, 0.5f + mpv2HalfOffset.Y, 0, 1,
			           -0.5f + mpv2HalfOffset.X, 0.5f + mpv2HalfOffset.Y, 0, 1                         
		    			};
		public static float[] mrgf16_OffsetBig = {
			          -0.5f + mpv2BigOffset.X, -0.5f + mpv2BigOffset.Y, 0, 1,
			           0.5f + mpv2BigOffset.X, -0.5f + mpv2BigOffset.Y, 0, 1,
			           0.5f + mpv2BigOffset.X, 0.5f + mpv2BigOffset.Y, 0, 1,
			           -0.5f + mpv2BigOffset.X, 0.5f + mpv2BigOffset.Y, 0, 1                         
		    			};
		
		public static CDUnitList mpDrawListRef = null;
		public static CUnitList mpDrawListBGRef = null;
		public static CUnitList mpCharacterListRef = null;
		public static CUnitList mpObjectListRef = null;
		public static CDUnitList mpDogsListRef = null;
		public static CUnitList mpBgListRef = null;
		
		static CUtil()
		{
			mpRandom = new System.Random();
		}
		
		public static float YPosToZDepth(  float yPos )
		{
			// yPos is capped at 550, so depth runs from 0.79 at yPos 0 to 0.20 at 550 and beyond;
			// yPos 275 gives 0.79 - 0.295 = 0.495, and a negative yPos gives values above 0.79.
			var dif = System.Math.Min(550.0f, yPos);
			return ZDEPTH_ARENA_ANIMALS_BACK - (mfArenaDepthRange * (dif/550.0f));
		}	
		
		public static Pyg_RectF FitRectToScreen( Pyg_RectF pRect)
		{
			float scrW = PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.GContext.Screen.Width;
			float scrH = PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.GContext.Screen.Height;
			float scrRatio = PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio;
			
			float destW = 1.0f;
			float destH = 1.0f;
			
			float offX = 0.0f;
			float offY = 0.0f;
			
			float rectRatio = pRect.AspectRatio;
			float scale;
			
			// Fits to screen height and centres horizontally; a 640x480 rect on a 960x544 screen
			// gets scale 544/480, width about 725 and offX about 117.
			if( scrRatio >= rectRatio )//宽比较长， 要缩小一些
			{
				destH = scrH;
				scale = destH / pRect.Height;
				destW = pRect.Width * scale;
				offX = scrW/2.0f - destW /2.0f;
			}
			else if( rectRatio > scrRatio  )
			{
				// Here the rect is wider than the screen, so it fits to screen width and is
				// centred vertically.
				destW = scrW;
				scale = destW / pRect.Width;
				destH = pRect.Height * scale;
				offY = scrH/2.0f - destH/2.0f;
			}
			
			var ret = new Pyg_RectF(offX, offY, new Vector2(destW, destH));
			return ret;
		}
		
		
		public static int Rand
		{
			// Next's upper bound is exclusive, so results range from 0 to 32766.
			get { return mpRandom.Next(32767); }
		}
	}
}
