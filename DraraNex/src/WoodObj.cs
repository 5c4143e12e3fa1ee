/*
 * Tree object that can hold up to two spawned objects in mHoldObj1 and mHoldObj2. SetType sets the
 * per-type rates and spawn numbers and binds a fresh WoodUpdater, which Update runs once every 60
 * updates. Update also releases the held objects when HP reaches zero and applies gravity.
 * UpdateSprite pins each held object to its mNutsPos offset, mirrored by mFlip, and the Create
 * methods fill free holders through SpriteManager.
 */
using System;
using Sce.PlayStation.Core;
namespace DraraNex
{
	/// <summary>
	/// 木オブジェクトクラス
	/// </summary>
	public class WoodObj : ObjSprite
	{
		//木の番号
		public int			mWoodType;
		/* 実行プログラム */
		public WoodUpdater	mUpdater;
		/* ナッツ番号 */
		public int[]		mCreateNo	= new int[2];
		/* 各ステータス */
		public bool			isCreate	= true;		//誕生するかどうは
		public bool			isEnv		= true;		//環境更新対象オブジェクトかどうか
		public bool			isClone		= true;		//自己複製するかどうか
		
		public int			mCreatePar	= 1;		//誕生頻度(大きくなる程少なくなる)
		public int			mEnvPar		= 1;		//環境更新頻度(大きくなる程少なくなる)
		public int			mVanishPar	= 1;		//消滅頻度(大きくなる程少なくなる)
		public int			mClonePar	= 1;		//自己増殖更新頻度(大きくなる程少なくなる)
		
		/* ナッツの位置 */
		public int[][]		mNutsPos	= new int[2][];
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WoodObj()
		{
			// Each slot's offset is an {x, y} pair that starts at zero; UpdateSprite and the
			// Create methods add it to the tree's position.
			mNutsPos[0]	= new int[2];
			mNutsPos[1]	= new int[2];
		}
		
		/// <summary>
		/// オブジェクトの種類セット(種類別設定系)
		/// </summary>
		/// <param name="type">Type.</param>
		public void SetType(int type)
		{
			mWoodType	= type;
			// This method only ever sets flags to false, so calling SetType again keeps any flags
			// disabled earlier. A type with no case, such as 12, keeps the rate fields at 1 and
			// both spawn numbers at 0, but still gets an updater.
			switch(type){
			case 0:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 24;
				mCreateNo[1]	= 24;
				SetInfo(4,3,2,1,0,20,30,0,0);
				break;
			case 1:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 34;
				mCreateNo[1]	= 33;
				SetInfo(1,6,1,2,0,20,30,0,0);
				break;
			case 2:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 25;
				mCreateNo[1]	= 25;
				SetInfo(5,1,2,2,0,20,20,0,0);
				break;
			case 3:
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mClonePar	= 3000;
				mCreateNo[0]	= 28;
				mCreateNo[1]	= 28;
				SetInfo(3,1,1,5,0,20,25,0,0);
				break;
			case 4:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 5;
				mCreateNo[1]	= 5;
				SetInfo(3,2,3,2,0,20,30,0,0);

				break;
			case 5:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 71;
				mCreateNo[1]	= 71;
				SetInfo(3,1,3,3,0,10,10,0,0);
				break;
			case 6:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 61;
				mCreateNo[1]	= 26;
				SetInfo(3,3,1,3,0,10,15,0,0);
				break;
			case 7:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 65;
				mCreateNo[1]	= 65;
				SetInfo(3,3,3,1,0,10,15,0,0);
				break;
			case 8:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 17;
				mCreateNo[1]	= 17;
				SetInfo(1,3,3,3,0,40,15,0,0);
				break;
			case 9:
				mClonePar	= 3000;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 63;
				mCreateNo[1]	= 63;
				SetInfo(3,1,3,3,0,30,15,0,0);
				break;
			case 10:
				isClone		= false;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 35;
				mCreateNo[1]	= 35;
				SetInfo(2,4,2,2,0,30,15,0,0);
				break;
			case 11:
				isClone		= false;
				mCreatePar	= 1000;
				mEnvPar		= 2000;
				mVanishPar	= 4000;
				mCreateNo[0]	= 78;
				mCreateNo[1]	= 78;
				SetInfo(3,3,3,1,0,40,15,0,0);
				break;
			case 13:
				// Spawn number 0 is below 12, so CreateNut spawns nothing for this type.
				isVanish		= false;
				isEnv		= false;
				mCreatePar	= 1000;
				mVanishPar	= 3000;
				mClonePar	= 3000;
				mCreateNo[0]	= 0;
				mCreateNo[1]	= 0;
				SetInfo(0,7,1,2,0,40,90,0,0);
				break;
			case 14:
				isVanish		= false; //消えない
				isEnv		= false; //環境に影響しない
				isClone		= false;
				mCreatePar	= 300;
				mCreateNo[0]	= 76;
				// With -1 in slot 1, CreateNut never fills mHoldObj2 and does nothing on the half
				// of its calls that pick slot 1.
				mCreateNo[1]	= -1;
				SetInfo(6,2,0,2,0,10,80,0,0);
				break;
			case 15:
				isVanish		= false;
				isEnv		= false;
				isClone		= false;
				mCreatePar	= 300;
				mCreateNo[0]	= 75;
				mCreateNo[1]	= -1;
				SetInfo(6,2,0,2,0,10,80,0,0);
				break;
			case 16:
				isEnv		= false;
				isVanish		= false;
				isClone		= false;
				mCreatePar	= 300;
				mCreateNo[0]	= 97;
				mCreateNo[1]	= -1;
				SetInfo(6,2,0,2,0,10,80,0,0);
				break;
			case 17:
				isEnv		= false;
				isVanish		= false;
				isClone		= false;
				mCreatePar	= 100;
				mCreateNo[0]	= -1;
				mCreateNo[1]	= -1;
				SetInfo(2,2,3,3,0,10,20,0,0);
				break;
			case 18:
				isEnv		= false;
				isVanish		= false;
				isClone		= false;
				mCreatePar	= 1000;
				mCreateNo[0]	= 82;
				mCreateNo[1]	= 83;
				SetInfo(2,2,4,2,0,5,10,0,0);
				break;
			}
			// Making the tree its own holder keeps Update's ownerless branch from clearing isHold
			// and turning gravity on.
			mUpdater	= new WoodUpdater(this);
			mHoldOwner	= this;
		}
		
		/// <summary>
		/// 設定(ステージで)
		/// </summary>
		/// <param name="stg">Stg.</param>
		/// <param name="objId">Object.I.</param>
		/// <param name="col">Col.</param>
		/// <param name="row">Row.</param>
		public override void Set(int stg, int objId, int col, int row)
		{
			base.Set(stg, objId, col, row);
			
			// HP is fixed at 30 regardless of what base.Set assigned.
			mHp			= mHpMax		=	30;
		}
		
		/// <summary>
		/// 更新処理
		/// </summary>
		public override void Update()
		{
			if(!mActive)return;//稼働中かフラグ確認
			mFrame++;
			// WoodUpdater runs once per 60 updates, while LifeUpdate and everything below it run
			// on every update.
			if(mFrame>=60){
				mUpdater.Update();
				mFrame	=	0;
			}
			LifeUpdate();
			
			/* HPが０の場合 */
			if(mHp<=0){
				mHp		= 0;
				mActive	= false;//稼働フラグダウン
				/* 持っているオブジェクトの関連付けをなくす */
				if(mHoldObj1!=null){
					mHoldObj1.isHold	= false;//外す
					mHoldObj1.mHoldOwner	= null;
					// A released object on a stage that is not being viewed is killed too, unless
					// its isTrans flag is set.
					if(mStg!=StageManger.mpInstance.mViewTargrt && !mHoldObj1.isTrans)mHoldObj1.mHp	= 0;
					mHoldObj1	= null;
				}
				if(mHoldObj2!=null){
					mHoldObj2.isHold	= false;//外す
					mHoldObj2.mHoldOwner	= null;
					if(mStg!=StageManger.mpInstance.mViewTargrt && !mHoldObj2.isTrans)mHoldObj2.mHp	= 0;
					mHoldObj2 = null;
				}
				return ;
			}
			/* 持ち主がいない場合の解除 */
			if(mHoldOwner==null){
				isHold		= false;
				mGravity	= true;
			}
			// GroundCheck adds to the acceleration before UpdatePos applies it, so this order sets
			// the fall speed.
			GroundCheck();
			UpdatePos();
			DmgUpdate();
			UpdateSprite();
		}
		
		/// <summary>
		/// スプライト更新
		/// </summary>
		public override void UpdateSprite()
		{
			if(pSprite==null)return;
			if(!mRender)return ;//描画フラグチェック
			// A tree on stage -1 is drawn on every stage; on any other stage it is drawn only
			// while that stage is viewed. When this returns early, the held objects are not
			// repositioned either.
			if(mStg != -1 && mStg != StageManger.mpInstance.mViewTargrt)return ;//対象ステージかチェック
			
			/* スプライト使用(ここからスプライトを使用しない場合は、使用数を足さない処理が必要) */
			bool	isDraw	= pSprite.mpBatch.IncreaseQuadCount();
			
			/* バイブによる表示位置ずれ計算 */
			UpdateVib();
			
			/* エフェクトかスプライトを登録 */
			if(isDraw){
				// When the batch refuses another quad the tree is left out of the draw list, but
				// its held objects are still repositioned below.
				CUtil.mpDrawListBGRef.Add(this);
			}
			
			if(mHoldObj1!=null){
				if(mHoldObj1.isHold){
					// Example: a tree at X 100 with slot x 20 places the object at 120 when
					// flipped and at 80 when not, before OfsX and the vibration offset are added.
					// The tiny depth step keeps the object's depth apart from the tree's.
					mHoldObj1.mPos.Y	= mPos.Y +	mNutsPos[0][1]+(int)OfsY;
					if(mFlip){
						mHoldObj1.mPos.X = mPos.X + mNutsPos[0][0]+(int)OfsX+mVibOfsX;
					}else{
						mHoldObj1.mPos.X = mPos.X - mNutsPos[0][0]+(int)OfsX+mVibOfsX;
					}
					mHoldObj1.Zdepth	= Zdepth-0.000001f;
					mHoldObj1.mFlip		= mFlip;
					// An object taken over by another holder is dropped from this slot.
					if(mHoldObj1.mHoldOwner!=this){
						mHoldObj1.isHold		= false;
						mHoldObj1	= null;
					}
				}else{
					mHoldObj1	= null;
				}
			}
			if(mHoldObj2!=null){
				if(mHoldObj2.isHold){
					mHoldObj2.mPos.Y	= mPos.Y +	mNutsPos[1][1]+(int)OfsY;
					if(mFlip){
						mHoldObj2.mPos.X = mPos.X + mNutsPos[1][0]+(int)OfsX+mVibOfsX;
					}else{
						mHoldObj2.mPos.X = mPos.X - mNutsPos[1][0]+(int)OfsX+mVibOfsX;
					}
					mHoldObj2.Zdepth	= Zdepth-0.000001f;
					mHoldObj2.mFlip		= mFlip;
					if(mHoldObj2.mHoldOwner!=this){
						mHoldObj2.isHold		= false;
						mHoldObj2	= null;
						return ;
					}
				}else{
					mHoldObj2	= null;
				}
			}
		}

		/// <summary>
		///地面と接していればストップ
		/// </summary>
		public override void GroundCheck()
		{
			if(mGravity){
				mAcc.Y	+=	1.0f;
				
				// Y 350 acts as the ground line: the tree is snapped to it and marked as grounded.
				if(mPos.Y >= 350){
					mPos.Y	= 350;
					mGround	= true;
					return ;
				}
				mGround	= false;
			}
		}
		
		/// <summary>
		/// 位置を更新(重力＝唯一の機能
		/// </summary>
		public void UpdatePos()
		{
			// Each update the speed is the acceleration plus 1 from GroundCheck, and it then
			// decays by 0.8. Since a = (a+1)*0.8 settles at 4, a falling tree tops out near 5 px
			// per update.
			mPos.Y	+=	mAcc.Y;
			mAcc.Y	*= 0.8f;
		}
		
		/// <summary>
		/// ナッツ生成
		/// </summary>
		public void CreateNut()
		{
			// Picks slot 0 or 1 for both the spawn number and the start point, and the object type
			// passed on is that number minus 1. Numbers below 12 spawn nothing.
			int	num	= CUtil.Rand % 2;
			int	no	= mCreateNo[num];
			int	dx	= (int)mPos.X + mNutsPos[num][0] + (int)OfsX;
			int	dy	= (int)mPos.Y + mNutsPos[num][1] + (int)OfsY;
			
			if(no!=-1){
				// If both holders are empty, one call fills both with the same type at the same
				// start point. For example, type 1 choosing 34 makes two objects of type 33, and
				// UpdateSprite then moves each one to its own offset.
				if(mHoldObj1==null && no>=12){
					mHoldObj1	= SpriteManager.mpInstance.addNutsSprite(no-1, mStg, 0, 0, 0, dx, dy, Zdepth-0.000001f);
					if(mHoldObj1 != null){
						mHoldObj1.isHold	= true;
						mHoldObj1.mHoldOwner	= this;	
					}
				}
				if(mCreateNo[1]!=-1){//生成番号
					if(mHoldObj2==null){
						if(no<12)return ;
						mHoldObj2	= SpriteManager.mpInstance.addNutsSprite(no-1, mStg, 0, 0, 0, dx, dy, Zdepth-0.000001f);
						if(mHoldObj2 != null){
							mHoldObj2.isHold	= true;
							mHoldObj2.mHoldOwner	= this;	
						}
					}
				}
			}
		}
		
		/// <summary>
		/// 敵母体生成
		/// </summary>
		/// <param name="ptn">Ptn.</param>
		public void CreateEnji(int ptn=0)
		{
			if(ptn==0){
				// Both patterns spawn at (400,250) on this tree's stage and differ only in the
				// last argument: 2 for pattern 0 and 3 otherwise.
				SpriteManager.mpInstance.addChildSprite(mStg, 1, new Vector2(400,250), 2);
			}else{
				SpriteManager.mpInstance.addChildSprite(mStg, 1, new Vector2(400,250), 3);
			}
		}
		
		
		/// <summary>
		/// ゴミ生成
		/// </summary>
		public void CreateTrash()
		{
			// Uses the trash ID as given, with no minus 1 as in CreateNut. Only mHoldObj1 is
			// filled, at the first offset, with a larger depth step of 0.001.
			int	num		= CUtil.Rand % (TrashItemList.mItemId.Length);
			int	dx		= (int)mPos.X + mNutsPos[0][0] + (int)OfsX;
			int	dy		= (int)mPos.Y + mNutsPos[0][1] + (int)OfsY;
			
			if(mHoldObj1==null){
					mHoldObj1	= SpriteManager.mpInstance.addNutsSprite(TrashItemList.mItemId[num], mStg, 0, 0, 0, dx, dy, Zdepth-0.001f);
					if(mHoldObj1!=null){
						mHoldObj1.isHold	= true;
						mHoldObj1.mHoldOwner	= this;	
					}
			}
		}		
		
		/// <summary>
		/// 自然物生成
		/// </summary>
		public void CreateSeed()
		{
			int	num	= CUtil.Rand % 2;
			int	no	= mCreateNo[num];
			int	dx	= (int)mPos.X + mNutsPos[num][0] + (int)OfsX;
			int	dy	= (int)mPos.Y + mNutsPos[num][1] + (int)OfsY;
			
			// The start point comes from a random slot's offset, but the seed goes into the first
			// empty holder; UpdateSprite moves it to its own slot on the next draw.
			if(mHoldObj1==null){
				mHoldObj1	= SpriteManager.mpInstance.addSeed(mStg, dx, dy);
				if(mHoldObj1!=null){
					mHoldObj1.isHold	= true;
					mHoldObj1.mHoldOwner	= this;	
				}
			}else if(mHoldObj2==null){
				mHoldObj2	= SpriteManager.mpInstance.addSeed(mStg, dx, dy);
				if(mHoldObj2!=null){
					mHoldObj2.isHold	= true;
					mHoldObj2.mHoldOwner	= this;	
				}
			}
		}
		
		
		/// <summary>
		/// ハチの巣のゲロ生成
		/// </summary>
		public void CreateVomit()
		{
			int	num	= CUtil.Rand % 2;
			int	no	= mCreateNo[num];
			int	dx	= (int)mPos.X + mNutsPos[num][0] + (int)OfsX;
			int	dy	= (int)mPos.Y + mNutsPos[num][1] + (int)OfsY;
			
			// Follows the same rule as CreateSeed: the object goes into the first empty holder and
			// starts at a random slot's offset.
			if(mHoldObj1==null){
				mHoldObj1	= SpriteManager.mpInstance.addVomit(mStg, dx, dy);
				if(mHoldObj1!=null){
					mHoldObj1.isHold	= true;
					mHoldObj1.mHoldOwner	= this;	
				}
			}
			else if(mHoldObj2==null){
				mHoldObj2	= SpriteManager.mpInstance.addVomit(mStg, dx, dy);
				if(mHoldObj2!=null){
					mHoldObj2.isHold	= true;
					mHoldObj2.mHoldOwner	= this;	
				}
			}
		}
		

		#region ObjSprite 実装
		
		/// <summary>
		/// ユニーク化する場合に実行
		/// </summary>
		public override void SetUnique()
		{
			isVanish	= false;
		}
		
		/// <summary>
		/// クローン
		/// </summary>
		/// <param name="pos">Position.</param>
		public override void AddClone(Vector2 pos)
		{
			// The clone copies this tree's type, stage, texture and cell but is placed at pos.
			SpriteManager.mpInstance.addWoodSprite(mWoodType, mStg, mTex_Id, mCol, mRow, (int)pos.X, (int)pos.Y,0,0,-1);
		}
		#endregion

	}
}
