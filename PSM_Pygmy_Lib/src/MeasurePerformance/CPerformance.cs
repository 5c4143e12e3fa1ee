/*
 * Per-frame profiler: it timestamps named sections with a Stopwatch and draws the results as text
 * over the screen. A frame runs Start, then any number of Split,
 * StartLoopMeasure/SplitLoop/EndLoopMeasure and ShowString calls, then End, which turns the tick
 * marks into percentages and milliseconds. DrawStats must run before the next Start is accepted,
 * because it resets the section count and the draw-finished flag. Text is built from glyph images
 * cached at Init, stamped into a 512 by 256 image, copied into a texture and drawn as one
 * alpha-blended quad in pixel coordinates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace MeasurePerformance
{
	public class CPerformance
	{	
		/// <summary>
		/// Capacity of every per-section array; a section index of 100 or more throws
		/// IndexOutOfRangeException.
		/// </summary>
		private const int	miSize		= 100;
		
		private const uint	miCOLOR		= 0xFF000000;
		private const int	TEXTBOX_WIDTH		= 512;
		private const int	TEXTBOX_HEIGHT		= 256;
		private const int	FONT_HEIGHT			= 14;
		private const int	FONT_WIDTH			= 12;

		public	Stopwatch	mStopwatch;

		/// <summary>
		/// Ticks at Start and at End; their difference is the span that section percentages are
		/// taken of.
		/// </summary>
		private	int			miTimeStart;
		private	int			miTimeEnd;
		/// <summary>
		/// Holds the previous Start-to-End span between frames, so CalculateProcessTime can add the
		/// gap since the last End and get a full frame period.
		/// </summary>
		private	int			miFrameDifOld;

		public	float		mfFPS;
		private	float		mfFPSOld;

		/// <summary>
		/// miTime[i] is the tick when section i began and miTime[i+1] when it ended, so n sections
		/// use n+1 entries; End copies it into miPreTime, and the figures are computed from that
		/// copy.
		/// </summary>
		public	int[]		miTime		= new int[miSize];
		public	int[]		miPreTime	= new int[miSize];
		
		/// <summary>
		/// Tick of the last End and of the latest Start respectively: _Start is written by End and
		/// _End by Start.
		/// </summary>
		private	int			miTimeBetween_Start 	= 0;
		private	int			miTimeBetween_End 		= 0;

		private float[]		mfTimePercent	= new float[miSize];
		private float[]		mfTimeMS		= new float[miSize];

		/// <summary>
		/// Read only while exclusive mode is on; DrawStats then shows just the flagged sections and
		/// no custom strings.
		/// </summary>
		private bool[]		mbExclusiveDraw		= new bool[miSize];
		private	bool 		mbExclusiveModeOn 	= false;

		/// <summary>
		/// Length of the longest section name this frame, used to pad shorter names so the colons
		/// line up.
		/// </summary>
		private	int			miLongestString		= 0;
		
		private	int			miNumSections;
		private	int			miNumCustomStrings;
		
		private	List< string > mpSectionNamesList;
		private	List< string > mpCustomStringsList;
		
		private	GraphicsContext	mpGraphics;
		private	Texture2D		mpTexture;
		private	Image			mpImage;
		private VertexBuffer	mpVerts;
		private	ShaderProgram	mpPerfShader;

		private	Matrix4			mpProjectionMatrix; // Ortho
		private	Matrix4			mpViewMatrix;
		private Matrix4			mpModelMatrix;
		private Matrix4			mpWorldMatrix;

		/// <summary>
		/// True between Start and End; Split, ShowString and StartLoopMeasure do nothing while it
		/// is false.
		/// </summary>
		private bool 			mbStartCalled	= false;
		/// <summary>
		/// Starts true; Start clears it and only DrawStats sets it again, so without a DrawStats
		/// call every later Start is ignored.
		/// </summary>
		private	bool			mbDrawFinished	= true;

		public	bool			mbDrawFPS			= true;
		public	bool			mbDrawCustomStrings	= true;
		public	bool			mbDrawTimerStrings	= true;
		public	bool			mbDrawTimerMS		= true;
		
		public	int				miTempVal1			= 0;
		public	int				miTempVal2			= 0;
		public	int				miTempVal3			= 0;

		public	float			mfTempVal1			= 0.0f;
		public	float			mfTempVal2			= 0.0f;
		
		public	string			msTempVal1			= "";

		byte[]					mpPersistantBuffer;

		/// <summary>
		/// Row that the next WriteLineToImage call draws on; ClearImages resets it to 0.
		/// </summary>
		int						miMojiLineNumber		= 0;
		/// <summary>
		/// One pre-rendered 12 by 14 glyph per character of the set built in PreAllocImage, keyed
		/// by that character as a one-letter string.
		/// </summary>
		Dictionary< string, Image >	mpMojiImageDict;

		// ....ELAPSED TIME....

		int						miQuickSplitStart;


		// LOOP SPLIT (FOR NAMING VARIABLE TIMES IN LOOPS)

		bool					mbInLoopMeasure			= false;

		/// <summary>
		/// Accumulated ticks per inner-loop split name, filled only between StartLoopMeasure and
		/// EndLoopMeasure.
		/// </summary>
		Dictionary<string,int>	mpDictLoopSplitNames;

		/// <summary>
		/// Name currently being timed inside the loop; null until the first SplitLoop.
		/// </summary>
		string					mstrCurrentLoopSplit	= null;

		int						miLoopSplitStart		= 0;

		/// <summary>
		/// Tick of StartLoopMeasure; EndLoopMeasure lays the accumulated split times end to end
		/// from here.
		/// </summary>
		int						miLoopMeasureStart_Timestamp	= 0;

		//
		//	INIT
		//
		
		public void Init( GraphicsContext pGraphicsContext )
		{
			mpGraphics = pGraphicsContext;
			
			mStopwatch = new Stopwatch();
			
			// The stopwatch keeps running for the profiler's lifetime; every mark is ElapsedTicks
			// cast to int.
			mStopwatch.Start();
			
			mpSectionNamesList = new List< string >();
			mpCustomStringsList = new List< string >();
			
			miNumSections = 0;
			miNumCustomStrings = 0;
			
			// Orthographic projection spanning the screen in pixels, with depth up to 32768.
			mpProjectionMatrix = Matrix4.Ortho( 0, mpGraphics.Screen.Width,
			                                    0, mpGraphics.Screen.Height,
			                                   	0, 32768.0f );
			
			// The camera sits at screen height looking along +z with up pointing to -y, so world y
			// counts downward from the top edge.
			mpViewMatrix = Matrix4.LookAt( 
				new Vector3( 0, mpGraphics.Screen.Height, 0 ),
				new Vector3( 0, mpGraphics.Screen.Height, 1 ),
				new Vector3( 0, -1, 0 ) );

			// With no offsets this is the identity, so the quad sits at the top-left corner.
			mpModelMatrix = CreateModelMatrix();

			// Must be computed before PreAllocImage, which uploads this matrix to the shader once.
			mpWorldMatrix = mpProjectionMatrix * mpViewMatrix * mpModelMatrix;

			PreAllocImage();

			mpDictLoopSplitNames = new Dictionary< string, int >();
		}

		void PreAllocImage()
		{
			// Transparent RGBA canvas that all text is stamped onto; it is redrawn every
			// DrawStats.
			mpImage = new Image( ImageMode.Rgba, new ImageSize( TEXTBOX_WIDTH, TEXTBOX_HEIGHT ), new ImageColor( 0, 0, 0, 0 ) );
			mpTexture = new Texture2D( TEXTBOX_WIDTH, TEXTBOX_HEIGHT, false, PixelFormat.Rgba );

			float x0 = 0.0f;
			float y0 = 0.0f;
			float x1 = mpTexture.Width;
			float y1 = mpTexture.Height;

			// Quad the size of the texture in pixels, with positions in stream 0 and UVs in stream
			// 1, drawn as a triangle fan.
			mpVerts = new VertexBuffer( 4,
			                           VertexFormat.Float3,
			                           VertexFormat.Float2 );
			
			mpVerts.SetVertices( 0, new float[]{
				// Position
				x0, y0, 0.0f,
				x1, y0, 0.0f,
				x1, y1, 0.0f,
				x0, y1, 0.0f,
			});
			
			mpVerts.SetVertices( 1, new float[]{
				// UVs
				0.0f, 0.0f,
				1.0f, 0.0f,
				1.0f, 1.0f,
				0.0f, 1.0f,
			});
			
			mpPerfShader = createSimpleTextureShader();
			mpPerfShader.SetUniformValue( 0, ref mpWorldMatrix );
			
			// Staging bytes for the image-to-texture copy: 512 × 256 × 4 bytes of RGBA = 524,288
			// bytes, reused on every draw.
			mpPersistantBuffer	= new byte[ TEXTBOX_WIDTH * TEXTBOX_HEIGHT * 4 ];

			// Create Moji Dictionary
			mpMojiImageDict = new Dictionary< string, Image >();

			// Only these characters get glyphs; any other character in a drawn string makes the
			// dictionary lookup in WriteLineToImage throw KeyNotFoundException.
			string strMoji = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 .,:_!()[]=%#'?*+-";
			Font pFont = new Font( FontAlias.System, FONT_HEIGHT, FontStyle.Regular );

			for ( int i = 0; i < strMoji.Length; i++ )
			{
				Image pImgMoji = new Image( ImageMode.Rgba, new ImageSize( FONT_WIDTH, FONT_HEIGHT ), new ImageColor( 0, 0, 0, 0 ) );
				// Each glyph is black text on a transparent cell of fixed 12 pixel width, which
				// keeps the lines monospaced.
				pImgMoji.DrawText( strMoji[i].ToString(), new ImageColor( 0, 0, 0, 255 ), pFont, new ImagePosition( 0, 0 ) );
				mpMojiImageDict.Add( strMoji[i].ToString(), pImgMoji );
			}

			pFont.Dispose();
		}

		/// <summary>
		/// Called by Start, so the int and string scratch values are cleared each frame; the float
		/// ones are left as they are.
		/// </summary>
		void ResetTempVals()
		{
			miTempVal1 = 0;
			miTempVal2 = 0;
			miTempVal3 = 0;

			msTempVal1 = "";
		}

		//
		//	TERM
		//

		public void Term()
		{
			// Disposes the image, texture, vertex buffer, shader and glyph cache, nulling each so
			// a second call skips them.
			mpGraphics = null;
			
			if ( mpImage != null )
			{
				mpImage.Dispose();
				mpImage = null;
			}

			if ( mpTexture != null )
			{
				mpTexture.Dispose();
				mpTexture = null;
			}
			
			if ( mpVerts != null )
			{
				mpVerts.Dispose();
				mpVerts = null;
			}
			
			if ( mpPerfShader != null )
			{
				mpPerfShader.Dispose();
				mpPerfShader = null;
			}

			if ( mpMojiImageDict != null )
			{
				if ( mpMojiImageDict.Count > 0 )
				{
					foreach ( KeyValuePair< string, Image > pElement in mpMojiImageDict )
					{
						pElement.Value.Dispose();
					}
				}
				mpMojiImageDict.Clear();
				mpMojiImageDict = null;
			}

			if ( mpPersistantBuffer != null )
			{
				mpPerfShader = null;
			}

			mpGraphics = null;
			
		}

		//
		//	PRIVATE METHODS
		//
		
		private void CalculateProcessTime()
		{
			// === SECTION TIMES

			miFrameDifOld += miTimeBetween_End - miTimeBetween_Start;
			
			// fDif is the previous Start-to-End span plus the gap from that End to this Start,
			// i.e. one frame period; at 1,000,000 ticks per second, a 12,000-tick span and a
			// 4,667-tick gap give 16,667 ticks, 0.016667 s, about 60 FPS.
			float fDif = (float)miFrameDifOld / (float)Stopwatch.Frequency;
			float fDis =  1000*fDif;

			mfFPSOld = 1/fDif;

			// With Start at 1,000, a Split at 4,000 and End at 11,000, the span is 10,000 and
			// section 0 gets 3,000/10,000 = 0.3; if the span is 10 ms, that is 3 ms.
			int	miSectionDif = miTimeEnd - miTimeStart;

			float fEndSecMS = (float)miSectionDif / (float)Stopwatch.Frequency;
			float fEndSecM =  1000 * fEndSecMS;

			for ( int i = 0; i < miNumSections; i++ )
			{
				mfTimePercent[i] = (float)( miPreTime[i + 1] - miPreTime[i] ) / (float)miSectionDif; // Number between 0 and 1
				mfTimeMS[i] = mfTimePercent[i] * fEndSecM;
			}

			// Stored so the next call can add the next inter-frame gap to it.
			miFrameDifOld = miSectionDif;
		}

		//
		//	PUBLIC METHODS
		//

		public	void	ShowString( string pString, bool bExclusiveMode = false )
		{
			// Duplicate text in the same frame and calls outside Start/End are ignored; the next
			// Start clears the list.
			if ( mpCustomStringsList.Contains( pString ) || !mbStartCalled ) return;

			ExclusiveModeCheck( bExclusiveMode );

			mpCustomStringsList.Add( pString );
			miNumCustomStrings++;
		}

		public	void	Start() { Start( "Start", false ); }

		public	void	Start( string strSectionName, bool bExclusiveMode = false )
		{
			// Ignored while a frame is open, or until DrawStats has drawn the previous one.
			if ( mbStartCalled )return;
			if ( !mbDrawFinished ) return;

			// Exclusive mode is decided anew each frame; miNumSections is 0 here, so an exclusive
			// Start flags the Start section.
			mbExclusiveModeOn = false;

			ExclusiveModeCheck( bExclusiveMode );

			ResetTempVals();
			
			// === PERFORMANCE
			miTimeStart = miTimeBetween_End = miTime[ 0 ] = (int)mStopwatch.ElapsedTicks;
			
			// Counts the Start section itself, whose begin tick was just written to miTime[0], so
			// the first Split gets index 1.
			miNumSections++;
			mpCustomStringsList.Clear();
			mpSectionNamesList.Clear();
			mpSectionNamesList.Add( strSectionName );
			
			// Reset each frame to the Start name's length; Split raises it.
			miLongestString = strSectionName.Length;

			mbDrawFinished = false;
			
			mbStartCalled = true;
		}

		private void	ExclusiveModeCheck( bool bExclusiveMode )
		{
			// The first exclusive request of a frame clears all flags; each request then flags
			// index miNumSections, which in Start and Split is the section being opened.
			if ( bExclusiveMode )
			{
				if ( !mbExclusiveModeOn )
				{
					mbExclusiveModeOn = true;
					
					for ( int i = 0; i < miSize; i++ )
					{
						mbExclusiveDraw[i] = false;
					}
				}
				
				mbExclusiveDraw[ miNumSections ] = true;
			}
		}

		//
		//	ELAPSED TIME
		//
		public	void	QuickSplitBegin()
		{
			// Works independently of Start/End and needs no open frame.
			miQuickSplitStart = (int)mStopwatch.ElapsedTicks;
		}

		public	float	QuickSplitEnd()
		{
			int	miTimeSpan = (int)mStopwatch.ElapsedTicks - miQuickSplitStart;

			// 5,000 ticks at 1,000,000 ticks per second is 0.005 s, returned as 5 ms.
			float fTimeSpaneSec = (float)miTimeSpan / (float)Stopwatch.Frequency; // Returns seconds

			float fTimeSpanMS = 1000.0f * fTimeSpaneSec;

			return fTimeSpanMS;
		}

		//
		//	PRIVATE DRAW METHODS
		//

		private ShaderProgram createSimpleTextureShader()
		{
			ShaderProgram pSP = new ShaderProgram( "/Application/shaders/Texture.cgx" );
			
			// Set up the attribute bindings for the shader.
			pSP.SetAttributeBinding( 0, "a_Position" );
			// Attribute indices 0 and 1 match the position and UV streams of mpVerts; uniform 0 is
			// filled in PreAllocImage.
			pSP.SetAttributeBinding( 1, "a_TexCoord" );
			
			pSP.SetUniformBinding( 0, "WorldViewProj" );

			return pSP;
		}

		private	void	ClearImages()
		{
			// Draws a full-size rectangle of transparent black over the canvas, and restarts text
			// at the top row.
			mpImage.DrawRectangle( new ImageColor( 0, 0, 0, 0 ), new ImageRect( 0, 0, TEXTBOX_WIDTH, TEXTBOX_HEIGHT ) );

			miMojiLineNumber = 0;
		}

		public Matrix4 CreateModelMatrix( int offsetX = 0, int offsetY = 0 )
		{
			// The two opposing translations cancel, and rotation and scale are identity, so the
			// result is a pure move by (offsetX, offsetY); offsets 10 and 20 shift the quad 10 px
			// right and 20 px down.
			int imageWidth = TEXTBOX_HEIGHT;
			int imageHeight = 128;
			Matrix4 imageOffsetMatrix = Matrix4.Translation( -imageWidth, -imageHeight, 0.0f );
			Matrix4 imageTranslationMatrix = Matrix4.Translation( imageWidth + offsetX, imageHeight + offsetY, 0 );
			Matrix4 imageRotationZMatrix = Matrix4.RotationZ( 0 ); 
			Matrix4 imageScaleMatrix = Matrix4.Scale( new Vector3( 1, 1, 1 ) );
			return imageTranslationMatrix * imageRotationZMatrix * imageScaleMatrix * imageOffsetMatrix;
		}
		
		private void DrawTextBox()
		{
			// Nothing is drawn when all four display flags are off, though the image has already
			// been built.
			if ( !mbDrawFPS && !mbDrawCustomStrings && !mbDrawTimerMS && !mbDrawTimerStrings )
				return;

			mpGraphics.SetShaderProgram( mpPerfShader );
			mpGraphics.SetVertexBuffer( 0, mpVerts );
			
			mpGraphics.Disable( EnableMode.All );
			mpGraphics.Disable( EnableMode.None );
			mpGraphics.Disable( EnableMode.DepthTest );
			mpGraphics.Disable( EnableMode.CullFace );
			mpGraphics.Disable( EnableMode.Dither );
			mpGraphics.Disable( EnableMode.PolygonOffsetFill );
			mpGraphics.Disable( EnableMode.ScissorTest );
			mpGraphics.Disable( EnableMode.StencilTest );

			mpGraphics.Enable( EnableMode.Blend );
			mpGraphics.SetBlendFunc( BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha );
			
			// The CPU image is copied into the texture on every call, so each DrawStats uploads
			// the full 512 by 256 canvas.
			mpImage.ReadBuffer( mpPersistantBuffer );
			mpTexture.SetPixels( 0, mpPersistantBuffer );
	
			mpGraphics.SetTexture( 0, mpTexture );
			mpGraphics.DrawArrays( DrawMode.TriangleFan, 0, 4 );
		}
		
		private void UpdateImageWithText( string text, uint argb, Font font, int positionX, int positionY )
		{
			// Splits a packed 0xAARRGGBB value into RGBA; 0xFF000000 becomes red 0, green 0, blue
			// 0, alpha 255.
			mpImage.DrawText( text,
			                 new ImageColor(
				                 (int)(argb >> 16) & 0xff,
				                 (int)(argb >> 8)& 0xff,
				                 (int)(argb >> 0)& 0xff,
				                 (int)(argb >> 24)& 0xff),
			                 font,
			                 new ImagePosition( positionX, positionY ) );
		}

		private void WriteLineToImage( Image pImage, string str )
		{
			ImagePosition pPos = new ImagePosition( 0, 0 );
			for ( int i = 0; i < str.Length; i++ )
			{
				// Glyph i of row n lands at x = i*12, y = n*14, so the canvas holds 42 characters
				// a row and 18 full rows; further text lies outside it.
				pPos.X = i * FONT_WIDTH;
				pPos.Y = miMojiLineNumber * FONT_HEIGHT;
				pImage.DrawImage( mpMojiImageDict[ str[i].ToString() ], pPos );
			}

			miMojiLineNumber++;
		}

		//
		//	PUBLIC DRAW METHOD
		//

		public	void	DrawStats()
		{
			// === DRAWING PERFORMANCE

			string fFPSAsString = "";
			// Stays empty when mbDrawTimerMS is off, so no millisecond text is appended.
			string fDisTempAsString = "";
			
			string strAfterStringTemp;
			string strSpaceBeforePercent = "";
			string strSectionName = "";

			int miStringSpacing	= 4;
			
			ClearImages();

			//
			//	FPS
			//
			string strFPS = "FPS:" + String.Format( "{0:00.#0}", mfFPSOld );
			if ( mbDrawFPS )
			{
				WriteLineToImage( mpImage, strFPS );
			}

			//
			//	CUSTOM STRINGS
			//

			if ( mbDrawTimerStrings )
			{
				for ( int i = 0; i < miNumSections; i ++ )
				{
					if ( !mbExclusiveModeOn || ( mbExclusiveModeOn && mbExclusiveDraw[i] ) )
					{
						fFPSAsString = String.Format( "{0:00.#0}", mfTimePercent[i] * 100 ); // Convert time percent to a percentage and round it to come up with a 2 digit number
						
						if ( mbDrawTimerMS )
						{
							fDisTempAsString = String.Format( "{0:00.0}", mfTimeMS[i] );
							fDisTempAsString = "(" + fDisTempAsString + "ms)";
						}
						
						// With a longest name of 10 and the name "Draw", 6 spaces go before ": ".
						int shortage = miLongestString - mpSectionNamesList[i].Length;

						for ( int j = 0; j < shortage; j++ )
							strSpaceBeforePercent += " ";

						strAfterStringTemp = mpSectionNamesList[i] + strSpaceBeforePercent + ": " + fFPSAsString + "%" + fDisTempAsString; 
						// Padding is reset for each line so it does not build up across sections.
						strSpaceBeforePercent = strSectionName = "";
						WriteLineToImage( mpImage, strAfterStringTemp );
					}
				}
			}
			
			if ( mbDrawCustomStrings )
			{
				for ( int i = 0; i < miNumCustomStrings; i++ )
				{
					// Custom strings are hidden whenever any section was drawn exclusively.
					if ( !mbExclusiveModeOn )
					{
						WriteLineToImage( mpImage, mpCustomStringsList[i] );
					}
				}
			}
			
			//
			//	UPDATE TEXTURE
			//
			
			DrawTextBox();

			//
			//	PREPARE FOR NEXT FRAME
			//
			
			miNumSections = 0;
			// Counts are reset here rather than in End, which is why Start depends on DrawStats
			// having run; the name and string lists are cleared by the next Start.
			miNumCustomStrings = 0;
			mbDrawFinished = true;
		}

		//
		//	SPLIT
		//

		public void Split()
		{
			// The Start section counts as 1, so the first unnamed Split of a frame is called
			// "Section#2".
			Split( "Section#" + ( miNumSections + 1 ), false );
		}

		public void Split( string pSectionName, bool bExclusiveMode = false )
		{
			// A repeated name within a frame is ignored, so a Split inside a loop only records its
			// first pass.
			if ( mpSectionNamesList.Contains( pSectionName ) || !mbStartCalled )
				return;
			ExclusiveModeCheck( bExclusiveMode );
			
			// This tick ends the previous section and begins the new one.
			miTime[ miNumSections ] = (int)mStopwatch.ElapsedTicks;
			
			if ( pSectionName.Length > miLongestString )
				miLongestString = pSectionName.Length;
			
			mpSectionNamesList.Add( pSectionName );
			miNumSections++;
		}

		public	void	End()
		{
			if ( !mbStartCalled ) return;

			miTimeEnd = (int)mStopwatch.ElapsedTicks;
			// Closing mark of the last section, at index miNumSections.
			miTime[ miNumSections ] = miTimeEnd;
			
			// A snapshot, so the figures come from this frame's marks even after the next frame
			// starts overwriting miTime.
			miPreTime = (int[])miTime.Clone();

			CalculateProcessTime();

			// === PERFORMANCE
			miTimeBetween_Start = miTimeEnd;
			
			// Allows the next Start; the End tick just stored becomes the start of the gap counted
			// into the next frame's FPS.
			mbStartCalled = false;
		}

		//
		//	LOOP SPLIT (NEEDED FOR PROPERLY ATTRIBUTING VARIABLE TIMES INSIDE LOOPS
		//
		public	void	StartLoopMeasure()
		{
			// Needs an open frame and no loop already being measured.
			if ( !mbStartCalled ) return;
			if ( mbInLoopMeasure ) return;

			// LOOP Section
			miTime[ miNumSections ] = (int)mStopwatch.ElapsedTicks;
			// Closes the current section, adds a zero-length section named LOOP, and opens the
			// next index, whose names EndLoopMeasure fills in.
			miNumSections++;

			mpSectionNamesList.Add( "LOOP" );
			miTime[ miNumSections ] = (int)mStopwatch.ElapsedTicks;
			miNumSections++;

			mbInLoopMeasure = true;

			miLoopMeasureStart_Timestamp = (int)mStopwatch.ElapsedTicks;
		}

		public	void	SplitLoop( string strSectionName )
		{
			// Time between consecutive SplitLoop calls goes to the earlier name, summed over
			// iterations: A at 0, B at 30, A at 100, B at 130 gives A 60 and B 70 so far.
			if ( !mbInLoopMeasure )
				return;

			// If we have not run into our first inner loop split yet
			// Nor do we have an inner loop split yet, do the following

			if ( !mpDictLoopSplitNames.ContainsKey( strSectionName ) &&
			    mstrCurrentLoopSplit == null )
			{
				mpDictLoopSplitNames.Add( strSectionName, 0 );
				miLoopSplitStart = (int)mStopwatch.ElapsedTicks;
			}
			else
			if ( !mpDictLoopSplitNames.ContainsKey( strSectionName ) &&
			    mstrCurrentLoopSplit != null )
			{
				// If we haven't run into this split yet and there was a previous split, do the following

				int miInnerLoopDelta = (int)mStopwatch.ElapsedTicks - miLoopSplitStart;
				mpDictLoopSplitNames[mstrCurrentLoopSplit] += miInnerLoopDelta;

				mpDictLoopSplitNames.Add( strSectionName, 0 );
				miLoopSplitStart = (int)mStopwatch.ElapsedTicks;
			}
			else
			{
				int miInnerLoopDelta = (int)mStopwatch.ElapsedTicks - miLoopSplitStart;
				mpDictLoopSplitNames[mstrCurrentLoopSplit] += miInnerLoopDelta;

				miLoopSplitStart = (int)mStopwatch.ElapsedTicks;
			}

			mstrCurrentLoopSplit = strSectionName;
		}

		public	void	EndLoopMeasure()
		{
			if ( !mbInLoopMeasure ) return;

			// Closes the last open split so its time since the final SplitLoop is counted.
			if ( mstrCurrentLoopSplit != null )
			{
				int miInnerLoopDelta = (int)mStopwatch.ElapsedTicks - miLoopSplitStart;
				mpDictLoopSplitNames[mstrCurrentLoopSplit] += miInnerLoopDelta;
			}

			mbInLoopMeasure = false;

			// Split names become consecutive sections laid end to end from the loop's start tick,
			// in dictionary enumeration order; with start 1,000, A 300 and B 500, the marks fall
			// at 1,300 and 1,800.
			int miTimeBest = miLoopMeasureStart_Timestamp;

			foreach ( KeyValuePair< string, int > pElement in mpDictLoopSplitNames )
			{
				miTimeBest += pElement.Value;

				mpSectionNamesList.Add( pElement.Key );
				miTime[ miNumSections ] = miTimeBest;
				miNumSections++;
			}

			// Reset so the next StartLoopMeasure begins with no names.
			miLoopSplitStart = 0;
			mpDictLoopSplitNames.Clear();
			mstrCurrentLoopSplit = null;

			miLoopMeasureStart_Timestamp = 0;

			// AFTER LOOP starts at the end of the summed split times and runs until the next Split
			// or End overwrites this mark, so it covers loop time before the first SplitLoop plus
			// the code after the loop.
			mpSectionNamesList.Add( "AFTER LOOP" );
			miTime[ miNumSections ] = (int)mStopwatch.ElapsedTicks;
		}
	}
}
