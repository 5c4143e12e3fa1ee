/*
 * Builds and plays the animated title art for one attribute out of GUI button sprites. Set must
 * run before Update or Render: it slices a glow sequence from the attribute's sheet, five base and
 * five shadow frames from sh_tex.png, and five slightly shifted copies of the attribute's title
 * tile. Update advances a counter per group every 13 frames and updates only the element now
 * shown, and Render draws that same element. mState picks glow mode (0) or base-plus-shadow mode
 * (other values). The title layer shows for about 300 of every 400 frames.
 */
using Sce.PlayStation.Core;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	//----------------------------------------------------------
	// 属性用タイトル演出
	//----------------------------------------------------------
	public class TitleElement
	{
		public CGUI_Button[]	mpSepEle = new CGUI_Button[12];
		public CGUI_Button[]	mpShadowEle = new CGUI_Button[5];
		public CGUI_Button[]	mpBaseEle = new CGUI_Button[5];
		public CGUI_Button[]	mTitSpr = new CGUI_Button[5];

		public BaseSprite		mTitle;
		public int				mBtnFrame;
		public int				mBtnCnt;
		public int				mBtnFrame2;
		public int				mBtnCnt2;
		public int				mSepFrame;
		public int				mSepCnt;
		public int				mLoop;
		public int				mCol;
		public int				mRow;
		public int				mState;
		public int				mTitleFrame;
		
		/// <summary>
		/// attr indexes both arrays and must be 0 to 3; mElePtn picks which shadow row of
		/// sh_tex.png belongs to each attribute.
		/// </summary>
		public string[]	mSepFile = new string[]{ "sh_water.png", "sh_fire.png", "sh_wind.png", "sh_wood.png" };
		public int[]	mElePtn = new int[]{ 2, 0, 1, 3 };
		
		public bool 	isElementTit = true;

		public TitleElement()
		{
		}

		/// <summary>
		/// posX and posY are scaled by mDispMag. loop is the glow frame count and must not exceed
		/// 12. col is the number of 220 by 138 tiles per sheet row.
		/// </summary>
		public void Set( int attr, int posX, int posY, int loop, int col, int row )
		{
			Pyg_RectF rect = new Pyg_RectF( 100.0f, 0.0f, 200.0f, 120.0f );
			this.mLoop = loop;
			this.mCol = col;
			this.mRow = row;
			
			Pyg_RectF drect;
			float x = posX;
			float y = posY;
			x = x * ElravoApp.mpInstance.mDispMag;
			y = y * ElravoApp.mpInstance.mDispMag;
			
			// 光る演出
			for( int i = 0; i < mLoop; i++ )
			{
				mpSepEle[i] = new CGUI_Button();
				//teksture rect
				if( i < mCol )
				{
					// Rects are built as left, top, right, bottom. With col 4, frame 5 falls in
					// the second row: 5 % 4 = 1 gives x 220 to 440 and y 138 to 276.
					rect = new Pyg_RectF( ( 220 * i )      , 0     , 220 + ( 220 * i ), 0 + 138 );
				}
				else if( i < mCol*2 )
				{
					rect = new Pyg_RectF( 220 * ( i % ( mCol * 1 ) ), 138, 220 + ( 220 * ( i % ( mCol * 1 ) ) ), 138 + 138 );
				}
				else if( i < mCol*3 )
				{
					rect = new Pyg_RectF( 220 * ( i % ( mCol * 2 ) ), 276, 220 + ( 220 * ( i % ( mCol * 2 ) ) ), 276 + 138 );
				}
				else if( i < mCol*4 )
				{
					rect = new Pyg_RectF( 220 * ( i % ( mCol * 3 ) ), 414, 220 + ( 220 * ( i % ( mCol * 3 ) ) ), 414 + 138 );
				}
				// Glow frames sit 11 left and 8 up of the base position; these offsets are applied
				// after scaling.
				drect = new Pyg_RectF( x -  11,
									   y -   8,
									   x -  11 + rect.Width  * 1.0f * ElravoApp.mpInstance.mDispMag,
									   y -   8 + rect.Height * 1.0f * ElravoApp.mpInstance.mDispMag );
				mpSepEle[i].Create( mSepFile[attr], rect, drect );
				mpSepEle[i].IsEnabled = false;
				mpSepEle[i].SetZDepth( 0.105f );
				mpSepEle[i].SetMaxScale( 1.0f );
			}
			
			// タイトルベース
			// 3  1
			//  0
			// 4  2
			for( int i = 0; i < 5; i++ )
			{
				mpBaseEle[i] = new CGUI_Button();
				//teksture rect
				if( i < 5 )
				{
					// Base frames lie side by side in the top 122-high row of sh_tex.png, each 198
					// wide.
					rect = new Pyg_RectF( 198 * i, 0, 198 + ( 198 * i ), 0 + 122 );
				}
				drect = new Pyg_RectF( x,
									   y,
									   x + rect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,
									   y + rect.Height * 1.0f * ElravoApp.mpInstance.mDispMag );
				mpBaseEle[i].Create( "sh_tex.png", rect, drect );
				mpBaseEle[i].IsEnabled = false;
				mpBaseEle[i].SetZDepth( 0.104f );
				mpBaseEle[i].SetMaxScale( 1.0f );
			}

			// タイトルベース影
			// 3  1
			//  0
			// 4  2
			for( int i = 0; i < 5; i++ )
			{
				mpShadowEle[i] = new CGUI_Button();
				//teksture rect
				if( i < 5 )
				{
					// Shadow frames come from row 1 + mElePtn[attr]; for attr 0 that is row 3, y
					// 366 to 488.
					rect = new Pyg_RectF( 198 * i, 122 + mElePtn[attr] * 122, 198 + ( 198 * i ), 244 + mElePtn[attr] * 122 );
				}
				drect = new Pyg_RectF( x,
									   y,
									   x + rect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,
									   y + rect.Height * 1.0f * ElravoApp.mpInstance.mDispMag );
				mpShadowEle[i].Create( "sh_tex.png", rect, drect );
				mpShadowEle[i].IsEnabled = false;
				mpShadowEle[i].SetZDepth( 0.103f );
				mpShadowEle[i].SetMaxScale( 1.0f );
			}

			// タイトル文字
			mTitle = new BaseSprite();
			mTitle.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite( "kage_title.png" );
			mTitle.mRange[0] = mTitle.pSprite.GetTileWidth( 0 );
			mTitle.mRange[1] = mTitle.pSprite.GetTileHeight( 0 );
			// The attribute picks one tile of the 2 by 2 title grid as (column, row): 0 is (0,0),
			// 1 is (0,1), 2 is (1,1) and 3 is (1,0).
			if     ( attr == 0 ) { mTitle.mCol = 0; mTitle.mRow = 0; }
			else if( attr == 1 ) { mTitle.mCol = 0; mTitle.mRow = 1; }
			else if( attr == 2 ) { mTitle.mCol = 1; mTitle.mRow = 1; }
			else if( attr == 3 ) { mTitle.mCol = 1; mTitle.mRow = 0; }
			mTitle.mScale = 1.3f;
			// mPos is placed at the tile centre, half its size right and down from the scaled
			// position.
			mTitle.mPos.X = x + (mTitle.mRange[0]/2);
			mTitle.mPos.Y = y + (mTitle.mRange[1]/2);
			mTitle.Zdepth = 0.103f;
			mTitle.mRender = false;

			// タイトル属性の位置調整
			// 3 0 1
			//  4 2
			for( int i = 0; i < 5; i++ )
			{
				mTitSpr[i] = new CGUI_Button();
				//teksture rect
				if     ( attr == 0 ) rect = new Pyg_RectF( 198* 0, 122* 0, 198 + (198*0), 122 + (122*0) );
				else if( attr == 1 ) rect = new Pyg_RectF( 198* 0, 122* 1, 198 + (198*0), 122 + (122*1) );
				else if( attr == 2 ) rect = new Pyg_RectF( 198* 1, 122* 1, 198 + (198*1), 122 + (122*1) );
				else if( attr == 3 ) rect = new Pyg_RectF( 198* 1, 122* 0, 198 + (198*1), 122 + (122*0) );
				
				// The shifts add up over the loop because posX and posY keep their changed values.
				// For water, frames 0 to 4 end up offset by (0,0), (-5,-5), (5,0), (-5,5) and
				// (5,5). Each attribute applies the same steps in a different frame order.
				if( attr == 0 )		// 水
				{
					if     ( i == 1 ) { posX -=  5; posY -=  5; }
					else if( i == 2 ) { posX += 10; posY +=  5; }
					else if( i == 3 ) { posX -= 10; posY +=  5; }
					else if( i == 4 ) { posX += 10; }
				}
				else if( attr == 1 )	// 炎
				{
					if     ( i == 4 ) { posX -=  5; posY -=  5; }
					else if( i == 1 ) { posX += 10; posY +=  5; }
					else if( i == 2 ) { posX -= 10; posY +=  5; }
					else if( i == 3 ) { posX += 10; }
				}
				else if( attr == 2 )	// 風
				{
					if     ( i == 3 ) { posX -=  5; posY -=  5; }
					else if( i == 4 ) { posX += 10; posY +=  5; }
					else if( i == 1 ) { posX -= 10; posY +=  5; }
					else if( i == 2 ) { posX += 10; }
				}
				else if( attr == 3 )	// 木
				{
					if     ( i == 2 ) { posX -=  5; posY -=  5; }
					else if( i == 3 ) { posX += 10; posY +=  5; }
					else if( i == 4 ) { posX -= 10; posY +=  5; }
					else if( i == 1 ) { posX += 10; }
				}
				
				// Recomputed only here, so the glow, base and shadow rects above used the
				// unshifted position.
				x = posX;
				y = posY;
				x = x * ElravoApp.mpInstance.mDispMag;
				y = y * ElravoApp.mpInstance.mDispMag;
				
				drect = new Pyg_RectF( x,
									   y,
									   x + rect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,
									   y + rect.Height * 1.0f * ElravoApp.mpInstance.mDispMag );
				mTitSpr[i].Create( "kage_title.png", rect, drect );
				mTitSpr[i].IsEnabled = false;
				mTitSpr[i].SetZDepth( 0.102f );
				mTitSpr[i].SetMaxScale( 1.0f );
			}
		}

		/// <summary>
		/// Only the current frame of each shown group gets alpha and Update; frames not on show
		/// keep whatever alpha they last received.
		/// </summary>
		public void Update( float alpha = 1.0f )
		{
			// 光る演出
			if( mState == 0 )
			{
				mSepFrame++;
				// A counter above 12 means each glow frame shows for 13 updates, wrapping back
				// after mLoop frames.
				if( mSepFrame > 12 )
				{
					mSepFrame = 0;
					mSepCnt++;
					if( mSepCnt >= mLoop )
					{
						mSepCnt = 0;
					}
				}
				mpSepEle[mSepCnt].SetAlphaFade( alpha );
				mpSepEle[mSepCnt].Update( 1.0f );
			}
			// 静止演出
			else
			{
				mBtnFrame++;
				if( mBtnFrame > 12 )
				{
					mBtnFrame = 0;
					mBtnCnt++;
					if( mBtnCnt > 4 )
					{
						mBtnCnt = 0;
					}
				}
				mpBaseEle[mBtnCnt].SetAlphaFade( alpha );
				mpBaseEle[mBtnCnt].Update( 1.0f );
				mpShadowEle[mBtnCnt].SetAlphaFade( alpha );
				mpShadowEle[mBtnCnt].Update( 1.0f );
			}
			// タイトル演出
			if( isElementTit == true )
			{
				mBtnFrame2++;
				if( mBtnFrame2 > 12 )
				{
					mBtnFrame2 = 0;
					mBtnCnt2++;
					if( mBtnCnt2 > 4 )
					{
						mBtnCnt2 = 0;
					}
				}
				mTitSpr[mBtnCnt2].SetAlphaFade( alpha );
				mTitSpr[mBtnCnt2].Update( 1.0f );
			}
			// The title layer shows while mTitleFrame is 300 or less, hides from 301 to 399, and
			// shows again when the counter wraps at 400; mBtnCnt2 keeps its value through the
			// hidden span.
			mTitleFrame++;
			if( mTitleFrame > 300 )
			{
				isElementTit = false;
			}
			if( mTitleFrame >= 400 )
			{
				mTitleFrame = 0;
				isElementTit = true;
			}
		}
		
		public void Update2()
		{
		}

		public void Render()
		{
			// 光る演出
			if( mState == 0 )
			{
				// Uses the same mState test as Update, so it draws exactly the elements Update
				// just advanced.
				mpSepEle[mSepCnt].Render();
			}
			// 静止演出
			else
			{
				mpBaseEle[mBtnCnt].Render();
				mpShadowEle[mBtnCnt].Render();
			}
			if( isElementTit == true )
			{
				mTitSpr[mBtnCnt2].Render();
			}
		}
		
		/// <summary>
		/// Resets only the frame timers; mSepCnt and mBtnCnt keep their positions, so the new mode
		/// resumes from its last frame.
		/// </summary>
		public void SetState( int state )
		{
			mState = state;
			mSepFrame = 0;
			mBtnFrame = 0;
		}
	}
}
