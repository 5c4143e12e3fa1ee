/*
 * Caches text as textures in a fixed ring of slots so a string is rasterised once and then drawn
 * as a single quad. DrawStaticText or PreloadStaticText first asks Exists, which needs a match on
 * both text and font size. On a miss, AddStaticText fills the slot at the cursor. If that slot is
 * taken, it evicts a slot whose batch has no queued quads. ConvertAllTextToImage then measures and
 * draws the text, with any inline [n] icon tags, into an RGBA image. RenderAll later turns that
 * image into a texture and batch and draws it. A text's quad is only queued once both steps are
 * done, so the call that first adds a text draws nothing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using System.Text.RegularExpressions;

namespace PSM_Pygmy_Lib
{
	public static class Pyg_Text
	{
		//////////////////////////////////////////////////////////////////////
		// class definitions
		//////////////////////////////////////////////////////////////////////
		
		// so that the processing thread can copy/store stuff...move to a common place?
		//
		private class	CStaticText
		{
			public object	mpoProcessAndRemoveLock = new object();
			
			/// <summary>
			/// Matched together with mstrText in Exists, so the same string at two sizes needs two
			/// slots.
			/// </summary>
			public int	miFontSize = 0;
			/// <summary>
			/// Set by RenderAll when the texture is created, and released by RemoveStaticText.
			/// </summary>
			public int	miTexID = 0;
			
			/// <summary>
			/// Filled by CalcImageDimensions; they size the image and, times the scale, the quad.
			/// </summary>
			public int	miTextureWidth = 0;
			public int	miTextureHeight = 0;
			
			
			/// <summary>
			/// May hold '\n' line breaks and [n] icon tags; also the key in mpDictStaticTextLookup.
			/// </summary>
			public string mstrText = "";
			
			/// <summary>
			/// Drawn by ConvertAllTextToImage, then disposed and nulled by RenderAll once uploaded.
			/// </summary>
			public Image mpImageToCreate = null;
			
			public Pyg_QuadBatch_PTC_424 mpBatchRef = null;
			
			/// <summary>
			/// Two stages in order: text drawn into the image, then image turned into a texture; a
			/// quad is only added after both.
			/// </summary>
			public bool mbDrawToImageComplete = false;
			public bool mbImageToTextureComplete = false;
			
			public CStaticText(){}
			
			/// <summary>
			/// Builds one quad of four vertices, each x, y, z, w with w = 1, going clockwise from
			/// the top-left corner at (posX, posY); e.g. a 100x20 texture at scale 2 placed at (10,
			/// 5) gives corners (10,5), (210,5), (210,45), (10,45), with UVs spanning the whole
			/// texture.
			/// </summary>
			public void AddQuad(float posX, float posY, float scale)
			{
				float[] quadPosition = { 	0.0f, 0.0f, 0.0f, 1.0f, 
											0.0f, 0.0f, 0.0f, 1.0f, 
											0.0f, 0.0f, 0.0f, 1.0f, 
											0.0f, 0.0f, 0.0f, 1.0f };
				
				float[] quadUV 		= { 0.0f, 0.0f, 1.0f, 0.0f,
										1.0f, 1.0f, 0.0f, 1.0f };
				
				float[] quadColor 	= { 1.0f, 1.0f, 1.0f, 1.0f,
										1.0f, 1.0f, 1.0f, 1.0f, 
										1.0f, 1.0f, 1.0f, 1.0f,
										1.0f, 1.0f, 1.0f, 1.0f };
				
				float xPos = 0.0f;
				float yPos = 0.0f;
				// Every text quad sits at the camera's near plane depth.
				float zPos = Pyg_Graphics.mpInstance.NearPlane;
				
				float scaledWidth 	= (float)this.miTextureWidth * scale;
				float scaledHeight 	= (float)this.miTextureHeight * scale;
				
				float topUV		= 0.0f;
				float leftUV 	= 0.0f;
				float rightUV 	= 1.0f;
				float botUV 	= 1.0f;
				
				xPos = posX;
				yPos = posY;
				
				// Split up the quad and place them in the right order in the VBO
				//
				quadPosition[0] = xPos;
				quadPosition[1] = yPos;
				quadPosition[2] = zPos;
				
				quadPosition[4] = xPos + scaledWidth;
				quadPosition[5] = yPos;
				quadPosition[6] = zPos;
				
				quadPosition[8]  = xPos + scaledWidth;
				quadPosition[9]  = yPos + scaledHeight;
				quadPosition[10] = zPos;
				
				quadPosition[12] = xPos;
				quadPosition[13] = yPos + scaledHeight;
				quadPosition[14] = zPos;
				
				quadUV[0] = leftUV;
				quadUV[1] = topUV;
				
				quadUV[2] = rightUV;
				quadUV[3] = topUV;
				
				quadUV[4] = rightUV;
				quadUV[5] = botUV;
				
				quadUV[6] = leftUV;
				quadUV[7] = botUV;
				
				// Position, UV and colour arrays go in that order; the colour is white at full
				// alpha on every vertex.
				mpBatchRef.AddQuad(new float[][] { quadPosition, quadUV, quadColor });
			}
		}
		
		
		/// <summary>
		/// Read only while static fields are initialised, to size mpStaticTextList and
		/// miMaxStaticTexts; assigning it later changes neither.
		/// </summary>
		public static int		MAX_STATIC_TEXTS		= 10;
		
		//////////////////////////////////////////////////////////////////////
		// members
		//////////////////////////////////////////////////////////////////////
		public static object 	mpoDrawTextMutex 		= new object();
		/// <summary>
		/// Icons are measured and drawn only when both this atlas and mpDictIconRectLookup are set.
		/// </summary>
		public static Image		mpIconsImg				= null;
		/// <summary>
		/// Maps the number inside an [n] tag to that icon's rectangle, in atlas pixels.
		/// </summary>
		public static Dictionary<int, Pyg_RectF> mpDictIconRectLookup;
		
		////////////////
		// Static Text
		private static CStaticText[] 		mpStaticTextList 		= new CStaticText[MAX_STATIC_TEXTS];
		/// <summary>
		/// Keyed by text alone, so the same string at another font size replaces the mapping.
		/// The older slot stays in the list until it is evicted.
		/// </summary>
		private static Dictionary<string, int> mpDictStaticTextLookup = new Dictionary<string, int>();
		
		/// <summary>
		/// Next slot to fill; it wraps to 0 after the last slot.
		/// </summary>
		private static int					miCurStaticTextIndex 	= 0;
		
		private static int					miMaxStaticTexts		= MAX_STATIC_TEXTS;
		
		/// <summary>
		/// Applied when text is drawn into its image, so changing it does not recolour texts
		/// already converted.
		/// </summary>
		private static ImageColor			mpTextColor				= new ImageColor(255,255,255,255);
		
		// rendering/conversion
		//
		private static Thread				mpConversionWorkerThread;
		
		//////////////////////////////////////////////////////////////////////
		// members functions
		//////////////////////////////////////////////////////////////////////

		public static void Destroy()
		{
			// Releases only the icon atlas; slots, batches and textures are left as they are.
			if( mpIconsImg != null )
			{
				mpIconsImg.Dispose();
				mpIconsImg = null;
			}
		}
		
		/// <summary>
		/// The same text at another font size returns false, so AddStaticText then makes a new slot
		/// and re-points the key.
		/// </summary>
		static bool Exists(int fontSize, string text)
		{
			if( mpDictStaticTextLookup.ContainsKey(text) )
			{
				int index = mpDictStaticTextLookup[ text ];
				if( mpStaticTextList[ index ].miFontSize == fontSize )
					return true;
			}

			return false;
		}
		
		public static void SetFontIcons( string strIconImgPath, Dictionary<int, Pyg_RectF> pDict )
		{
			// An empty path or null dictionary returns early and keeps any earlier atlas.
			if( strIconImgPath.Length == 0 || pDict == null )
				return;
			
			if( mpIconsImg != null )
				mpIconsImg.Dispose();
			
			mpIconsImg = new Image(strIconImgPath);
			// Decoded once here so that later crops read ready pixel data.
			mpIconsImg.Decode();
			
			// The caller's dictionary is kept by reference, so later edits to it change icon
			// lookups.
			mpDictIconRectLookup = pDict;
		}
		
		// static text
		//
		static void RemoveStaticText(int id)
		{
			Pyg_Graphics.mpInstance.mpBatchMgr.RemoveBatch( mpStaticTextList[id].mpBatchRef );
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture( mpStaticTextList[id].miTexID );
			int mappedIdx;
			// The key is dropped only if it still points at this slot, because a newer slot for
			// the same text at another size may own it.
			if( mpDictStaticTextLookup.TryGetValue( mpStaticTextList[id].mstrText, out mappedIdx ) && mappedIdx == id )
				mpDictStaticTextLookup.Remove( mpStaticTextList[id].mstrText );
			mpStaticTextList[id] = null;
		}
		
		static void RemoveStaticText(string text)
		{
			// Throws KeyNotFoundException when the text has no slot.
			RemoveStaticText( mpDictStaticTextLookup[text] );
		}
		
		public static void CalcImageDimensions(string text, Font pFont, out int reqWidth, out int reqHeight)
		{
			// split up into new lines first
			//
			string[] splitByNewLineSubStr = text.Split( ('\n') );
			// One copy keeps the tags for matching; this one has them stripped for measuring.
			string[] splitByNewLineSubStrOriginal = text.Split( ('\n') );
			
			int[] iaTotalIconWidth = new int[splitByNewLineSubStr.Length];
			int[] iaTotalIconExcessHeight = new int[splitByNewLineSubStr.Length];
			
			for( int i = 0; i < splitByNewLineSubStr.Length; ++i )
			{
				iaTotalIconWidth[i] = 0;
				iaTotalIconExcessHeight[i] = 0;
			}
			
			if( mpIconsImg != null && mpDictIconRectLookup != null )
			{
				// replace icon stuff with spaces..
				for( int index = 0; index < splitByNewLineSubStr.Length; ++index )
				{
					// Matches a decimal number in square brackets; group 1 holds the digits.
					Regex regex_tags = new Regex(@"\[([0-9]+)\]");
					
					if( splitByNewLineSubStr[index].Length > 0 )
					{
						// Every tag is stripped, even numbers with no icon, and those add no
						// width.
						splitByNewLineSubStrOriginal[index] = regex_tags.Replace( splitByNewLineSubStrOriginal[index], "" );
						
						for( Match match = regex_tags.Match( splitByNewLineSubStr[index] ); match.Success; match = match.NextMatch() )
						{
							// A digit run beyond int range makes Convert.ToInt32 throw
							// OverflowException.
							uint iconIdx = (uint)(Convert.ToInt32(match.Groups[1].Value.ToString()));
							
							if( mpDictIconRectLookup.ContainsKey((int)iconIdx) )
							{
								Pyg_RectF r = mpDictIconRectLookup[(int)iconIdx];
								iaTotalIconWidth[index] += (int)r.Width;
								
								// Only the amount above the font size counts, and only the largest
								// such amount per line.
								if( r.Height > pFont.Size )
								{
									int excess = (int)r.Height - pFont.Size;
									if( excess > iaTotalIconExcessHeight[index] )
										iaTotalIconExcessHeight[index] = excess;
								}
							}
						}
					}
				}
			}
			
			// find the final texture width/height
			//
			int maxTexWidth = 0;
			
			for( int index = 0; index < splitByNewLineSubStrOriginal.Length; ++index )
			{
				int curWidth = pFont.GetTextWidth( splitByNewLineSubStrOriginal[index] ) + iaTotalIconWidth[index];
				
				if( curWidth > maxTexWidth )
				{
					maxTexWidth = curWidth;
				}
			}
			
			reqWidth = maxTexWidth;
			
			int totalLines = splitByNewLineSubStr.Length;
			// Empty lines still take a full font size, so a trailing '\n' adds one more line.
			reqHeight = pFont.Size * totalLines;
			
			for( int index = 0; index < splitByNewLineSubStrOriginal.Length; ++index )
			{
				reqHeight += iaTotalIconExcessHeight[index];
			}
		}
		
		/// <summary>
		/// Alpha is always forced to opaque.
		/// </summary>
		public static void SetTextColor(int R, int G, int B)
		{
			mpTextColor.R = R;
			mpTextColor.G = G;
			mpTextColor.B = B;
			mpTextColor.A = 255;
		}
		
		/// <summary>
		/// Each tag becomes a split point, so segment k is the text before the k-th tag and icon k
		/// is drawn right after it. E.g. "A[1]B[2]" gives segments "A", "B" and "", with icon 1
		/// after A and icon 2 after B. x moves right past each piece. The line grows to its tallest
		/// drawn icon, and the next line starts at x = 0.
		/// </summary>
		private static void DrawTextToImage( Image pImg, Font pFont, string text )
		{
			// split up into new lines first
			//
			string[] splitByNewLine = text.Split( ('\n') );
			string[] splitByNewLineOriginal = text.Split( ('\n') );
			
			int 	x = 0;
			int 	y = 0;
			
			Regex regex_tags = new Regex(@"\[([0-9]+)\]");
			
			for( int index = 0; index < splitByNewLine.Length; ++index )
			{				
				List<int> iconIdxToRender = new List<int>();
				
				// find tags for any icons
				//
				for( Match match = regex_tags.Match( splitByNewLine[index] ); match.Success; match = match.NextMatch() )
				{
					uint iconIdx = (uint)(Convert.ToInt32(match.Groups[1].Value.ToString()));										
					iconIdxToRender.Add((int)iconIdx);
				}
				
				int lineHeight 	= pFont.Size;
				
				// remove the icon crap from our text to render...replace with newline
				//
				string normalText = regex_tags.Replace(splitByNewLine[index], "\n");
			
				// split into lines by newline
				string[] splitByNewLine2 = normalText.Split( ('\n') );
				
				// Render text and line break
				for( int index2 = 0; index2 < splitByNewLine2.Length; ++index2 )
				{
					// draw text before the icon tag
					if( splitByNewLine2[index2].Length > 0 )
					{
						pImg.DrawText( splitByNewLine2[index2], mpTextColor, pFont, new ImagePosition(x, y) );
					
						x += pFont.GetTextWidth( splitByNewLine2[index2] );
					}
					
					// this was the last entry...meaning there is no text, just an icon at the end
					//
					if( iconIdxToRender.Count > 0 && index2 < iconIdxToRender.Count && mpDictIconRectLookup != null && mpIconsImg != null )
					{	
						if( mpDictIconRectLookup.ContainsKey(iconIdxToRender[index2]) )
						{
							Pyg_RectF r = mpDictIconRectLookup[iconIdxToRender[index2]];
							
							ImageRect imgRect = new ImageRect((int)r.Left, (int)r.Top, (int)r.Width, (int)r.Height);
							
							// Crop makes a new image, which is disposed right after being drawn.
							Image img = mpIconsImg.Crop(imgRect);
							ImagePosition imgPos = new ImagePosition(x, y);
							
							pImg.DrawImage( img, imgPos );
							img.Dispose();
							
							x += (int)r.Width;
							
							// Only icons found in the dictionary can raise the line height,
							// matching what CalcImageDimensions measured.
							if( r.Height > lineHeight  )
								lineHeight = (int)r.Height;
						}
					}
				}
				
				y += lineHeight;
				x = 0;
			}
		}
		
		/// <summary>
		/// Scans slots in a circle from the cursor for one whose batch has zero primitives in every
		/// thread data buffer, so nothing still queued or drawing loses its texture; if the
		/// starting slot qualifies it is returned at once.
		/// </summary>
		private static int FindUnusedStaticText()
		{
			int searchIdx = miCurStaticTextIndex;
			
			int startIdx = searchIdx;
			int matchIdx = searchIdx;
			
			bool found = false;
			
			do
			{
				found = true;
			
				// ensure this static image is not in use
				//
				for( int idCheck=0; idCheck<Pyg_BatchManager.miThreadDataCount; ++idCheck )
				{
					if( mpStaticTextList[searchIdx].mpBatchRef.miCurrentPrimativeCount[idCheck] != 0 )
					{
						found = false;
					}
				}
				
				matchIdx = searchIdx;
				searchIdx++;
				
				if( searchIdx > (miMaxStaticTexts-1))
					searchIdx = 0;
				
				// The check comes after advancing, so each slot is examined exactly once before
				// the exception.
				if( searchIdx == startIdx && found == false )
				{
					throw new BatchException("No free static texts to overwrite!!");
				}
				
			} while( found == false );
		
			return matchIdx;
		}
		
		// UPDATE,RENDER loops could cache a counter for quick searching!!
		//
		private static void ConvertAllTextToImage()
		{
			// Runs in the caller's thread straight after AddStaticText, so a new text's image is
			// ready before that call returns; slots already drawn are skipped.
			int arraySize = miMaxStaticTexts;

			for (int index = 0; index < arraySize; index++)
			{
				// skip empty text spots and nothing to convert
				
				if (mpStaticTextList[index] != null)
				{
					if (!mpStaticTextList[index].mbDrawToImageComplete)
					{
						Font pFont = new Font(FontAlias.System, mpStaticTextList[index].miFontSize, FontStyle.Regular);
						
						CalcImageDimensions(mpStaticTextList[index].mstrText, pFont, out mpStaticTextList[index].miTextureWidth, out mpStaticTextList[index].miTextureHeight);
						
						// Transparent background, so only glyphs and icons show on the quad.
						mpStaticTextList[index].mpImageToCreate = new Image(ImageMode.Rgba, new ImageSize(mpStaticTextList[index].miTextureWidth, mpStaticTextList[index].miTextureHeight), 
															   new ImageColor(0,0,0,0));
						
						DrawTextToImage( mpStaticTextList[index].mpImageToCreate, pFont, mpStaticTextList[index].mstrText );
						
						mpStaticTextList[index].mbDrawToImageComplete = true;
						pFont.Dispose();
					}
				}
			}
		}
		
		private static void ConversionWorkerFunc()
		{
			// Loops forever, converting pending texts about every 50 ms; it never returns.
			while( true )
			{
				ConvertAllTextToImage();
				Thread.Sleep( 50 );
			}
		}
		
		
		// assumes curStaticText is pointed at a free spot!!		
		private static int AddStaticText( int fontSize, string text )
		{
			// If the slot at the cursor is taken, a free slot is chosen, emptied and reused;
			// either way the cursor ends one past the slot used. E.g. with 10 full slots, cursor 0
			// and slot 0 still queued but slot 1 free: the text goes in slot 1 and the cursor
			// moves to 2.
			int sidx = miCurStaticTextIndex;
			
			// create and add static text to list
			{
				CStaticText tempText = new CStaticText();
				
				tempText.miTextureWidth = 0;
				tempText.miTextureHeight = 0;
				
				tempText.miFontSize = fontSize;
				tempText.mstrText = text;
				
				// Quad batch to be drawn.
				Pyg_QuadBatch_PTC_424 batch = new Pyg_QuadBatch_PTC_424();
				batch.Init(4, true);
				
				tempText.mpBatchRef = batch;
				
				if( mpStaticTextList[ miCurStaticTextIndex ] != null )
				{
					if( Pyg_Debug.mbDebug_PygText )
						Console.WriteLine("Static Text OVERWRITE: " + miCurStaticTextIndex);
					
					miCurStaticTextIndex = FindUnusedStaticText();
					
					sidx = miCurStaticTextIndex;
					
					// Removing first releases the old batch and texture, and drops the old key if
					// it still points here.
					RemoveStaticText( miCurStaticTextIndex );
					
					mpStaticTextList[ miCurStaticTextIndex ] = tempText;
					
					miCurStaticTextIndex++;
					if(miCurStaticTextIndex >= miMaxStaticTexts)
						miCurStaticTextIndex = 0;
				}
				else
				{
					sidx = miCurStaticTextIndex;
					mpStaticTextList[ miCurStaticTextIndex ] = tempText;
					
					miCurStaticTextIndex++;
					if(miCurStaticTextIndex >= miMaxStaticTexts)
						miCurStaticTextIndex = 0;
				}
				
				// Overwrites any older mapping for the same text, whatever its font size.
				mpDictStaticTextLookup[text] = sidx;
				return sidx;
			}
		}
		
		/// <summary>
		/// Works in two phases per slot. A slot whose image is ready but not uploaded gets its
		/// texture, the image is disposed, and its batch is created with the basic shader and
		/// registered. Then any slot whose batch has quads in the current draw buffer is drawn with
		/// the projection-view matrix.
		/// </summary>
		public static void RenderAll()
		{
			int arraySize = miMaxStaticTexts;

			for (int index = 0; index < arraySize; index++)
			{
				// skip empty text spots
				
				if (mpStaticTextList[index] != null)
				{
					if( mpStaticTextList[index].mbDrawToImageComplete &&
						mpStaticTextList[index].mbImageToTextureComplete == false )
					{
						// convert this image to an actual texture
						int imgTexID;
						Pyg_Graphics.mpInstance.mpTextureMgr.CreateTextureFromImage( 	mpStaticTextList[index].mpImageToCreate, 
								                                                    	PixelFormat.Rgba, 
								                                                    	out imgTexID);
						
						mpStaticTextList[index].mbImageToTextureComplete = true;
						mpStaticTextList[index].miTexID = imgTexID;
						Texture2D tex = Pyg_Graphics.mpInstance.mpTextureMgr.GetTexture( imgTexID );
						
						mpStaticTextList[index].mpImageToCreate.Dispose();
						mpStaticTextList[index].mpImageToCreate = null;
						
						Pyg_ShaderBase	shader = Pyg_Graphics.mpInstance.mpShaderMgr.GetShader("PygShaderBasic.cgx");
						
						mpStaticTextList[index].mpBatchRef.Create( shader, tex, imgTexID );
						
						Pyg_Graphics.mpInstance.mpBatchMgr.Add( mpStaticTextList[index].mpBatchRef );
					}
					
					// per thread? because some threads will draw it before another changeover
					//
					if( mpStaticTextList[index].mpBatchRef.miCurrentPrimativeCount[ Pyg_BatchManager.miDrawIdx ] != 0 )
					{
						if( mpStaticTextList[index].mbImageToTextureComplete )
						{
							// push the quads into the batch
							Pyg_UniformFormat_M4 pUniformData = new Pyg_UniformFormat_M4();
	
							// The same projection-view matrix is used for every text, so quad
							// positions are given in world space.
							pUniformData.mpm4WVP = Pyg_Graphics.mpInstance.mpm4PV;
							mpStaticTextList[index].mpBatchRef.SetUniformData( pUniformData );
							
							// drawcall
							mpStaticTextList[index].mpBatchRef.RenderQuads();
							
							if( Pyg_Debug.mbDebug_PygText )
								Console.WriteLine( "RENDER QUAD: " + mpStaticTextList[index].mstrText + " from DI " + Pyg_BatchManager.miDrawIdx );
						}
					}
				}
			}
		}
		
		////////////////////////////////////////////////////////////////////////////////////////////
		//
		// Static Text Functions
		//
		
		public static void PreloadStaticText(int fontSize, string text)
		{
			int sidx = -1;
			
			// Adds and rasterises the text without queuing a quad, so its texture can exist before
			// the first DrawStaticText.
			bool alreadyExists = Pyg_Text.Exists(fontSize, text);
			
			// if not internal...add
			if(!alreadyExists)
			{
				sidx = Pyg_Text.AddStaticText(fontSize, text);
				ConvertAllTextToImage();
			}
		}
		
		// Note: This should restrict users from placing highly dynamic text here...as it's a texture that gets created. Store it
		// as a texture or external image if it won't change often.
		//
		// static: persistent unless you call something
		public static void DrawStaticText(float posX, float posY, int fontSize, string text, float scale)
		{
			int sidx = -1;
			
			bool alreadyExists = Pyg_Text.Exists(fontSize, text);
			
			// if not internal...add
			if(!alreadyExists)
			{
				sidx = Pyg_Text.AddStaticText(fontSize, text);
				ConvertAllTextToImage();
			}
			else
			{
				// Keyed by text alone; this works here because Exists has just matched both text
				// and size.
				sidx = mpDictStaticTextLookup[text];
			}

			CStaticText usedText;
			
			usedText = mpStaticTextList[sidx];
			
			// if it was just added in this call..initial conversion
			if( usedText.mbDrawToImageComplete )
			{
				// Until RenderAll has made the texture, the call returns without drawing.
				if( usedText.mbImageToTextureComplete )
				{
					if( Pyg_Debug.mbDebug_PygText )
						Console.WriteLine("ADD QUAD : " + usedText.mstrText + " to QI " + Pyg_BatchManager.miQueueIdx);
					
					// in middle of loading..wait until next loop to draw
					usedText.AddQuad( posX, posY, scale );
				}
			}
		}
		
		public static void DrawDynamicText(float posX, float posY, string text)
		{
		}
}
}
