/*
 * Holds a container sprite that grows with its hit points and gives up a nested item in two
 * touches. ParaInfo maps each stage to two candidate type numbers and each type to a hold offset.
 * Init picks a type and derives the sheet cell and offset from it. Update pulses the scale, runs
 * per-state timers and the effect sprites, and picks the growth row from mHp. Open moves state -1
 * to 1, and ParaTouch moves 1 to 2 and 2 to 0.
 */
using Sce.PlayStation.Core;
using System;

namespace DraraNex{

	/// <summary>
	/// Tables built once by the static constructor. num has a row per stage index (0..63) with two
	/// type numbers; ofs has a row per type (0..15) with an X and Y offset. Every value in num lies
	/// within 0..15, so any pick indexes ofs.
	/// </summary>
	public static class ParaInfo{
		public static int[][] num;
		public static int[][] ofs;
		
		static ParaInfo(){
			
			num = new int[64][];
			ofs = new int[16][];
			
			for(int i = 0; i < 64; i ++){
				num[i] = new int[2];
			}
			for(int i = 0; i < 16; i ++){
				ofs[i] = new int[2];
			}
			
			num[0][0] = 6;
			num[0][1] = 14;
			
			num[1][0] = 8;
			num[1][1] = 12;
			
			num[2][0] = 0;
			num[2][1] = 2;
			
			num[3][0] = 8;
			num[3][1] = 13;
			
			num[4][0] = 8;
			num[4][1] = 13;
			
			num[5][0] = 12;
			num[5][1] = 13;
			
			num[6][0] = 8;
			num[6][1] = 13;
			
			num[7][0] = 4;
			num[7][1] = 10;
			
			num[8][0] = 6;
			num[8][1] = 9;
			
			num[9][0] = 6;
			num[9][1] = 11;
			
			num[10][0] = 0;
			num[10][1] = 2;
			
			num[11][0] = 5;
			num[11][1] = 9;
			
			num[12][0] = 5;
			num[12][1] = 9;
			
			num[13][0] = 5;
			num[13][1] = 10;
			
			num[14][0] = 4;
			num[14][1] = 8;
			
			num[15][0] = 4;
			num[15][1] = 5;
			
			num[16][0] = 6;
			num[16][1] = 9;
			
			num[17][0] = 6;
			num[17][1] = 11;
			
			num[18][0] = 1;
			num[18][1] = 2;
			
			num[19][0] = 5;
			num[19][1] = 8;
			
			num[20][0] = 5;
			num[20][1] = 13;
			
			num[21][0] = 5;
			num[21][1] = 0;
			
			num[22][0] = 4;
			num[22][1] = 8;
			
			num[23][0] = 4;
			num[23][1] = 5;
			
			
			num[24][0] = 14;
			num[24][1] = 11;
			
			num[25][0] = 6;
			num[25][1] = 11;
			
			num[26][0] = 1;
			num[26][1] = 2;
			
			num[27][0] = 5;
			num[27][1] = 8;
			
			num[28][0] = 5;
			num[28][1] = 13;
			
			num[29][0] = 5;
			num[29][1] = 8;
			
			num[30][0] = 4;
			num[30][1] = 13;
			
			num[31][0] = 4;
			num[31][1] = 8;
			
			num[32][0] = 6;
			num[32][1] = 14;
			
			num[33][0] = 6;
			num[33][1] = 14;
			
			num[34][0] = 1;
			num[34][1] = 2;
			
			num[35][0] = 10;
			num[35][1] = 13;
			
			num[36][0] = 5;
			num[36][1] = 5;
			
			num[37][0] = 10;
			num[37][1] = 14;
			
			num[38][0] = 8;
			num[38][1] = 5;
			
			num[39][0] = 0;
			num[39][1] = 2;
			
			num[40][0] = 10;
			num[40][1] = 6;
			
			num[41][0] = 8;
			num[41][1] = 6;
			
			num[42][0] = 1;
			num[42][1] = 2;
			
			num[43][0] = 10;
			num[43][1] = 13;
			
			num[44][0] = 13;
			num[44][1] = 14;
			
			num[45][0] = 14;
			num[45][1] = 13;
			
			num[46][0] = 10;
			num[46][1] = 11;
			
			num[47][0] = 10;
			num[47][1] = 1;
			
			num[48][0] = 8;
			num[48][1] = 6;
			
			num[49][0] = 10;
			num[49][1] = 15;
			
			num[50][0] = 2;
			num[50][1] = 3;
			
			num[51][0] = 11;
			num[51][1] = 15;
			
			num[52][0] = 7;
			num[52][1] = 12;
			
			num[53][0] = 7;
			num[53][1] = 12;
			
			num[54][0] = 11;
			num[54][1] = 7;
			
			num[55][0] = 11;
			num[55][1] = 7;
			
			num[56][0] = 7;
			num[56][1] = 15;
			
			num[57][0] = 11;
			num[57][1] = 15;
			
			num[58][0] = 2;
			num[58][1] = 3;
			
			num[59][0] = 11;
			num[59][1] = 15;
			
			num[60][0] = 7;
			num[60][1] = 15;
			
			num[61][0] = 7;
			num[61][1] = 15;
			
			num[62][0] = 11;
			num[62][1] = 15;
			
			num[63][0] = 11;
			num[63][1] = 15;
			
			ofs[0][0] = 2;
			ofs[0][1] = -100;
			
			ofs[1][0] = -5;
			ofs[1][1] = -100;
			
			ofs[2][0] = 0;
			ofs[2][1] = -60;
			
			ofs[3][0] = 0;
			ofs[3][1] = -20;
			
			ofs[4][0] = -10;
			ofs[4][1] = -45;
			
			ofs[5][0] = -10;
			ofs[5][1] = -110;
			
			ofs[6][0] = -5;
			ofs[6][1] = -50;
			
			ofs[7][0] = 5;
			ofs[7][1] = -110;
			
			ofs[8][0] = 0;
			ofs[8][1] = -80;
			
			ofs[9][0] = -5;
			ofs[9][1] = -105;
			
			ofs[10][0] = 0;
			ofs[10][1] = -70;
			
			ofs[11][0] = -2;
			ofs[11][1] = -100;
			
			ofs[12][0] = 20;
			ofs[12][1] = -95;
			
			ofs[13][0] = -5;
			ofs[13][1] = -85;
			
			ofs[14][0] = 0;
			ofs[14][1] = -45;
			
			ofs[15][0] = 0;
			ofs[15][1] = -105;
		}
	}

	public class ParaSprite : BaseSprite{
	
		public int mWait;
		public int mTopParam;
		
		public int[][] mAnmPtnTable = new int[3][];
		
		public int mItemNo;
		public int mAbsWait;
		public int mIntWat;
		
		public BaseSprite mEfFront;
		public BaseSprite mEfBack;
		public int mEfFrame;
		public int mEfAnm;
		
		public int mState = -1;
		public int mEleFrame;
		
		public int mRowBase;
		public int mGrow;
		
		public int mExp;
		
		public int mParaType;
		
		public float[] mScalePtn = new float[3];
		
		public ParaSprite(){
			mAnmPtnTable[0] = new int[2];
			mAnmPtnTable[1] = new int[2];
			mAnmPtnTable[2] = new int[2];
			
			mAnmPtnTable[0][0] = 0;
			mAnmPtnTable[0][1] = 0;
			
			mAnmPtnTable[1][0] = 0;
			mAnmPtnTable[1][1] = 1;

			mAnmPtnTable[2][0] = 0;
			mAnmPtnTable[2][1] = 2;

			mAnmWait[0] = 60;
			mAnmWait[1] = 60;
			mAnmWait[2] = 60;
			
			mScalePtn[0] = 0.7f;
			mScalePtn[1] = 0.67f;
			mScalePtn[2] = 0.64f;

			mAbsWait = 1200;
		}
		
		public void Init(){

			// Picks one of the stage's two types at random. Example: type 13 gives column 6
			// (13>>1) and base row 3 ((13%2)*3); even types use base row 0. mGrow (0..2) is added
			// later to reach rows 0..5. mHp starts at 6, which is growth 0.
			mParaType = ParaInfo.num[mStg][CUtil.Rand % 2];
			mCol = mParaType>>1;
			mRowBase = mRow = (mParaType%2)*3;
			mHoldOfs.X = ParaInfo.ofs[mParaType][0];
			mHoldOfs.Y = ParaInfo.ofs[mParaType][1] + 10;
			mGrow = 0;
			mHp = 6;
			mHpMax = 12;
		}
		
		/// <summary>
		/// Expects both effect sprites to be assigned, and releases them before the base teardown.
		/// </summary>
		public override void Destroy (){
			mEfFront.Destroy();
			mEfFront = null;
			mEfBack.Destroy();
			mEfBack = null;
			
			base.Destroy ();

		}
		public override void Update (){
			
			if(mActive){
				// When mFrame passes mAnmWait[mAnmPtn] (60), mAnmPtn2 steps 0,1,2,0, so mScale
				// goes 0.7, 0.67, 0.64 and back.
				mFrame ++;
				if(mFrame > mAnmWait[mAnmPtn]){
					mFrame = 0;
					mAnmPtn2 ++;
					if(mAnmPtn2 > 2){
						mAnmPtn2 = 0;
					}
				}
				
				mScale = mScalePtn[mAnmPtn2];
				
				// State 0 counts mAbsWait down, starting from 1200. At zero it adds one element to
				// BodyManager: half the time a para element, otherwise kind Rand%4 worth
				// mElementPoints[4].
				if(mState == 0){
					mAbsWait --;
					if(mAbsWait <= 0){
						// The chance of a shorter wait is mElementValue[1]*5 percent, so a value
						// of 4 gives 20%. The next wait is Rand%300 + 60, minus 120 on a hit: a
						// roll of 100 gives 160 frames, or 40.
						if(CUtil.Rand % 100 < BodyManager.mpInstance.mElementValue[1] * 5){
							mIntWat = -120;
						}
						else{
							mIntWat = 0;
						}
						mAbsWait = (CUtil.Rand % 300) + 60 + mIntWat;
						if(CUtil.Rand % 2 == 0){
							BodyManager.mpInstance.AddParaElement();
						}
						else{
							BodyManager.mpInstance.AddElement(CUtil.Rand % 4,
							                                  BodyManager.mpInstance.mElementPoints[4]);
						}
					}
				}
				if(mState == 1){
					mEfFrame ++;
					mEleFrame ++;
					
					// mEfFrame wraps at 60 and mEfAnm steps at frames 0, 12, 24, 36 and 48,
					// cycling columns 0..3. Both effects share that column, sit 28 above the body,
					// mirror mFlip, and use rows mAttr and mAttr+1.
					if(mEfFrame >= 60){
						mEfFrame = 0;
					}
					
					if(mEfFrame % 12 == 0){
						mEfAnm ++;
					}
					
					if(mEfAnm > 3){
						mEfAnm = 0;
					}
					
					if(mEleFrame > 300){
						mEleFrame = 0;
					}
					
					if(mEfFront != null){
						mEfFront.mFlip = mFlip;
						mEfFront.mCol = mEfAnm;
						mEfFront.mRow = mAttr;
						mEfFront.mPos = mPos;
						mEfFront.mPos.Y -= 28;
					}
					if(mEfBack != null){
						mEfBack.mFlip = mFlip;
						mEfBack.mCol = mEfAnm;
						mEfBack.mRow = mAttr + 1;
						mEfBack.mPos = mPos;
						mEfBack.mPos.Y -= 28;
					}
				}
			}
			
			
			// Hit points of 10 or more give growth 2, 7..9 give 1, and 6 or less give 0. Growth 1
			// and 2 report to UIManager.ParaState on every call, active or not.
			if(mHp >= 10){
				mGrow = 2;
				UIManager.mpInstance.ParaState(1);
			}
			else if(mHp > 6){
				mGrow = 1;
				UIManager.mpInstance.ParaState(0);
			}
			else{
				mGrow = 0;
			}
			
			mRow = mRowBase + mGrow;

			// Keeps the held sprite 0.0001 below this sprite's depth, and its own held sprite
			// another 0.0001 below.
			if(mHoldSprite != null){
				mHoldSprite.Zdepth = this.Zdepth - 0.0001f;
				
				if(mHoldSprite.mHoldSprite != null){
					mHoldSprite.mHoldSprite.Zdepth = mHoldSprite.Zdepth - 0.0001f;
				}
			}

			base.Update ();
		}
		public override void Render (){
			
			base.Render ();
		}
		/// <summary>
		/// Shows the held sprite and enters state 1 only the first time; while it is already
		/// rendered, the call does nothing.
		/// </summary>
		public void Open(){
			if(mHoldSprite == null){
				return;
			}
			
			if(!mHoldSprite.mRender){
				
				mHoldSprite.mRender = true;
				mState = 1;
				
				PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.lalala1, 1.0f, true);
			}
		}
		
		public void ParaTouch(){
			if(mState == -1){
				return;
			}
			if(mState == 0){
				return;
			}
			
			// The touch at mTarget must lie within 100 of the hold point mPos + mHoldOfs. It
			// advances the held sprite's column, shows its inner sprite at half scale, hides both
			// effects and moves to state 2.
			if(mState == 1){
				if(mHoldSprite != null){
					
					Vector2 p = mPos + mHoldOfs;
					float d = Vector2.Length(mTarget - p);
					
					System.Console.WriteLine("para pos "+p.X + " " + p.Y);
					System.Console.WriteLine("para dist "+d);
					
					if(d < 100){
						mHoldSprite.mCol ++;
						mHoldSprite.mHoldSprite.mActive = true;
						mHoldSprite.mHoldSprite.mRender = true;
						mHoldSprite.mHoldSprite.mScale = 0.5f;
						mState = 2;
						
						if(mEfFront != null){
							mEfFront.mRender = false;
						}
						if(mEfBack != null){
							mEfBack.mRender = false;
						}
					}
						
				}
			}
			else if(mState == 2){
				// Same 100 range. It hides this sprite and the held one, sends the inner sprite to
				// the book position, marks that stage's item collected in save data, then detaches
				// the held sprite and clears the dog, seed flag and hit points.
				if(mHoldSprite != null){
					
					Vector2 p = mPos + mHoldOfs;
					float d = Vector2.Length(mTarget - p);
					
					System.Console.WriteLine("para pos "+p.X + " " + p.Y);
					System.Console.WriteLine("para dist "+d);
					
					if(d < 100){
						mRender = false;
						mActive = false;
						mHoldSprite.mRender = false;
						
						mHoldSprite.mHoldSprite.mTarget = UIManager.mpInstance.BookPos();
						mHoldSprite.mHoldSprite.mAttr = -99;
						mHoldSprite.mHoldSprite.mActive = true;
						mHoldSprite.mHoldSprite.mRender = true;
						mHoldSprite.mHoldSprite.Zdepth = 0.1f;
						
						
						CSaveData.mItemComp[mHoldSprite.mHoldSprite.mStg] = true;
						UIManager.mpInstance.mResultItemNo = mHoldSprite.mHoldSprite.mStg;
						
						mHoldSprite = null;
						mState = 0;
						
						SpriteManager.mpInstance.SetParaDog(null);
						
						BodyManager.mpInstance.mSeedFlg = false;
						
						PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face1_Wav, 1.0f, true);
						mHp = 0;
					}
				}
				
				
			}
		}
		
		/// <summary>
		/// Needs both hold levels set; after a successful second touch mHoldSprite is null.
		/// </summary>
		public void SetPreItem(int n){
			mHoldSprite.mHoldSprite.SetValue(n - 1);
		}
		
	}
}
