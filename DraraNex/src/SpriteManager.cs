/*
 * Keeps the game's dog, object and animal sprites in three fixed pools of 500 slots each, builds
 * them from CharaParam texture tables and registers most of them with StageManger. It then drives
 * their per-frame update, hit tests, predation and damage. Most add methods take the first usable
 * slot and store its index in the sprite's mId, which the lookup and predation methods later match
 * back. A sprite is retired by clearing mActive, and the next Update (objects and animals) or
 * UpdateSprite (dogs) destroys it and empties its slot. The player is tracked by mPlayerId in the
 * dog pool and mPlayerAnimId in the animal pool, and most player methods try both. Initialize must
 * run before Render or Destroy, and addPara must run before ParaActive or ParaUpdate.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using PSM_Pygmy_Lib;
namespace DraraNex
{
	public class SpriteManager
	{
		
		//　定数宣言
		private const int 	SPRITE_MAX  =  500;
		/// <summary>
		/// Besides sizing the predation log, this value is reused as a plain 100 in several places:
		/// the player's forced hp, the random range in addCharacterSprite, the off-screen X in
		/// addPara and the row spacing in LoadPreLog. Changing it changes all of those.
		/// </summary>
		public 	 const int 	PRE_LOG_MAX = 100;
		
		// オブジェクト宣言
		public static 	SpriteManager 	mpInstance;

		/// <summary>
		/// Slot index of the player dog in mSprite, with -1 meaning there is none. addSprite sets
		/// it for TypeElravo and addChrysalis clears it. Before either runs it holds 0, the default
		/// for an int field.
		/// </summary>
		public int 		mPlayerId;							// プレイヤーID。
		
		/// <summary>
		/// Dog pool. A dog's slot index is passed to Set as its id, so GetSprite(n) and mId refer
		/// to the same slot.
		/// </summary>
		public BaseElravo[] mSprite    		= new BaseElravo[500];
		/// <summary>
		/// Object pool. Most object add methods reuse an inactive slot directly, and Update also
		/// frees inactive entries each frame.
		/// </summary>
		public ObjSprite[] mObjSprite 		= new ObjSprite[500];
		/// <summary>
		/// Animal pool. It also holds suns, the chrysalis and human sprites, which are told apart
		/// by mType, mTex_Id or mOpsionType.
		/// </summary>
		public AnimalSprite[] mAnmSprite 	= new AnimalSprite[500];
		
		public SunSprite[]   mSuns = new SunSprite[4];
		/// <summary>
		/// Fixed log of up to PRE_LOG_MAX entries. InitPreLog must fill it before AddPre, AddPre2
		/// or RemovePreLog touch an entry.
		/// </summary>
		public FoodSprite[]  mPredLog = new FoodSprite[100];
		/// <summary>
		/// One countdown per attribute 0 to 3. Update decrements only positive entries and spawns a
		/// sun when one reaches zero, so a value of 0 means no respawn is pending.
		/// </summary>
		public int[] mSunRespawnFrame = new int[4];
		
		private int   	   mLastDogId;
		private int   	   mLastObjId;
		private int    	   mObjId;
		/// <summary>
		/// Slot index of the player animal in mAnmSprite, or -1. addCharacterSpriteU and
		/// addChrysalis set it, and RemoveAnmAll resets it.
		/// </summary>
		public int 		   mPlayerAnimId = -1;
		
		/// <summary>
		/// The only seed. It lives outside the pools, is updated by Update, and is consumed by
		/// SeedCheck or removeSeed.
		/// </summary>
		public SeedSprite    mSeed;
		/// <summary>
		/// Created by addPara. ParaActive and ParaUpdate dereference it without checking for null.
		/// </summary>
		public ParaSprite	 mPara;
		/// <summary>
		/// Render queues this list's quads and then empties it. Initialize also publishes it
		/// through CUtil.mpObjectListRef so other code fills the same list.
		/// </summary>
		public CUnitList 	 mpObject;
		/// <summary>
		/// Copied into every filled log entry's OfsY by UpdatePreLog each time it runs.
		/// </summary>
		public int 			 mEndingOfsY;
		
		/// <summary>
		/// Number of filled log entries, from 0 to PRE_LOG_MAX. Once it reaches the maximum, AddPre
		/// and AddPre2 shift entries instead of incrementing it.
		/// </summary>
		public int 			 mPreLogCnt;
		/// <summary>
		/// Built by AddLoadingSprite. UpdateLoading requires that call to have happened first.
		/// </summary>
		public BaseSprite 	 mLoadingSpr;
		public BaseSprite 	 mLoadingSpr2;
		
		public SpriteManager()
		{
			// Registers the instance globally. Initialize is still needed before the manager can
			// render or be destroyed.
			mpInstance = this;
		}
		
		// マネージャーの初期化
		public void Initialize()
		{
			// キャラの配列を初期化。
			for (int i = 0; i < SPRITE_MAX; i++) {
				// Only dog and object slots are cleared here, and nothing is destroyed. Animal
				// slots keep whatever they hold, and RemoveAnmAll clears them.
				mSprite[i] 		= null;
				mObjSprite[i] 	= null;
			}
			
			// A fresh list replaces any earlier one without calling Destroy on it. CUtil receives
			// the same reference, so units added elsewhere end up in the list that Render drains.
			mpObject = new CUnitList();
			 CUtil.mpObjectListRef = mpObject;
		}
		
		// マネージャーの解放
		public void Destroy()
		{
			// キャラの配列を初期化。
			for (int i = 0; i < SPRITE_MAX; i++) {
				// Destroy is called on each live dog and object before its slot is emptied.
				// Animals, the seed, the para and the log entries are left alone here.
				if(mSprite[i] != null)
				{
					mSprite[i].Destroy();
					mSprite[i] = null;
				}
				if(mObjSprite[i] != null)
				{
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
			}
			
			// mpObject is only created by Initialize, so calling Destroy before Initialize, or
			// calling it twice, reaches a null list.
			mpObject.Destroy();
			mpObject = null;
		}
		
		#region 追加・削除
		// キャラの追加
		public int addSprite( int hp, int stg, SpriteType type, int x, int y, int attr = 0 )
		{
			// Returns the first free slot index, or -1 when all 500 are in use. The player dog's
			// slot is recorded in mPlayerId.
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if (mSprite[i] == null) {
					// Only the SpriteType values listed below assign a sprite. The Set, Init and
					// SetPos calls that follow rely on one of these cases having filled the slot.
					switch(type)
					{
					case SpriteType.TypeNone     : mSprite[i] = new BaseDog();    break;  // 初期
					case SpriteType.TypeOherDog01: mSprite[i] = new ElementDog(); break;  // 幼体
					case SpriteType.TypeOherDog02: mSprite[i] = new ElementDog(); break;  // 幼体
					case SpriteType.TypeOherDog03: mSprite[i] = new BaseDog(); break;     // 成体
					case SpriteType.TypeElravo    : mSprite[i] = new BaseDog();  // ロデム
						    // The player's hp is forced to PRE_LOG_MAX (100), whatever the caller
						    // passes.
						    hp = PRE_LOG_MAX;
							mPlayerId = i; break;     
					case SpriteType.TypeHeaven   : mSprite[i] = new HeavenElravo();break;  // 未知
					case SpriteType.TypeTitle    : mSprite[i] = new TitleElravo(); break;
					}
					// Set must run before Init and SetPos, because it assigns id, hp, type and
					// stage, which the later calls may read.
					mSprite[i].Set(i,hp,type, stg);
					// The attribute is stored after Set and before Init, so Init already sees it.
					mSprite[i].mAttr = attr;
					mSprite[i].Init();
					mSprite[i].SetPos(x,y);
					return i;
				}
			}
			// Returned when every slot is occupied. RemoveSprite treats -1 as a no-op, so the
			// result can be passed straight back to it.
			return -1;
		}
		
		// 幼投擲体の追加
		public void addElementDog( int hp, int stg, int x, int y, int type )
		{

			// When all 500 slots are taken, nothing is created and no error is reported.
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if (mSprite[i] == null) {
					ElementDog dog = new ElementDog();
					// Type 1 gives mDogType 50 and type 2 gives 25. Any other value, including 0
					// or negative numbers, gives 1. mAttr is 1 in every case.
					switch(type)
					{
					case 1 : dog.mDogType = 50; dog.mAttr = 1; break;
					case 2 : dog.mDogType = 25; dog.mAttr = 1; break;
					default: dog.mDogType =  1; dog.mAttr = 1; break;
					}
					// Both mMatAnimal entries start empty on the new dog.
					dog.mMatAnimal[0] = null;
					dog.mMatAnimal[1] = null;
					mSprite[i] = dog;
					// mHp and mHpBase are set before Set. Set receives hp as well, so the value
					// passed here may override these.
					mSprite[i].mHp = 10;
					mSprite[i].mHpBase = 10;
					mSprite[i].Set(i,hp,SpriteType.TypeOherDog02,stg);
					mSprite[i].Init();
					mSprite[i].SetPos(x,y);
					// The dog starts with a life of 10 and a visible life gauge, the same as the
					// attribute-based overload below.
					mSprite[i].mLife = 10;
					mSprite[i].isLifeGage   = true;
					
					// Each new element dog increments the stage's environment count, and only when
					// a slot was actually found.
					StageManger.mpInstance.mStage[stg].AddEnv(1);
					return;
				}
			}

		}
		/// <summary>
		/// Creates a dog whose type and attribute come from two parent animals rather than an
		/// explicit type. It writes into the first empty dog slot and adds one to that stage's
		/// environment count.
		/// </summary>
		public void addElementDog( int hp, int stg, int x, int y, AnimalSprite spr1, AnimalSprite spr2 )
		{
			bool allup = false;
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if (mSprite[i] == null) {
					ElementDog dog = new ElementDog();
					// The offspring type depends only on matching attributes. Mismatched parents
					// leave mDogType and mAttr at their defaults. A combined HP of 10 or more
					// selects the stronger variant.
					if(spr1.mAttr == spr2.mAttr)
					{
						// The parents' HP is summed. For example 4 + 5 = 9 gives the weaker
						// variant, so attribute 1 parents give mDogType 2, while 6 + 4 = 10 gives
						// mDogType 7.
						if(spr1.mHp + spr2.mHp < 10)
						{
							allup = false;
						}else{
							allup = true;
						}
						// Matching attributes outside 0 to 3 match none of these branches, so the
						// dog keeps its default type and attribute just as mismatched parents do.
						if(spr1.mAttr == 0)
						{
							dog.mAttr = 0;
							if(allup) dog.mDogType =  9;
							else      dog.mDogType =  3;
						}else if(spr1.mAttr == 1)
						{
							dog.mAttr = 1;
							if(allup) dog.mDogType =  7;
							else      dog.mDogType =  2;
						}else if(spr1.mAttr == 2)
						{
							dog.mAttr = 2;
							if(allup) dog.mDogType =  8;
							else      dog.mDogType =  4;
						}else if(spr1.mAttr == 3)
						{
							dog.mAttr = 3;
							if(allup) dog.mDogType =  5;
							else      dog.mDogType =  6;
						}
					}
					dog.mMatAnimal[0] = null;
					dog.mMatAnimal[1] = null;
					// This clears only the local parameters, not the callers' references or the
					// parent sprites.
					spr1 = null;
					spr2 = null;
					mSprite[i] = dog;
					mSprite[i].mHp = 10;
					mSprite[i].mHpBase = 10;
					mSprite[i].Set(i,hp,SpriteType.TypeOherDog02,stg);
					mSprite[i].Init();
					mSprite[i].SetPos(x,y);
					mSprite[i].mLife = 10;
					mSprite[i].isLifeGage   = true;
					
					// mStage is indexed by stg without a range check, so stg must be a valid stage
					// index.
					StageManger.mpInstance.mStage[stg].AddEnv(1);

					return;
				}
			}
		}

		// キャラの削除
		public void RemoveSprite(int num)
		{
			// -1 is the "no sprite" result from addSprite, so it is tolerated here. Other
			// out-of-range indexes are not checked.
			if(num == -1) return;
			// An empty slot is also a no-op, so removing the same index twice is harmless.
			if(mSprite[num] == null) return;
			mSprite[num].Destroy();
			mSprite[num] = null;
		}
		// キャラの削除
		public void RemoveSpriteAll()
		{
			// キャラの配列を初期化。
			for (int num = 0; num < SPRITE_MAX; num++) {
				if(mSprite[num] != null)
				{
					mSprite[num].Destroy();
					mSprite[num] = null;
				}
			}
		}
		
		// 動物キャラの削除
		public void RemoveAnmSprite(int num)
		{
			// This does not reset mPlayerAnimId. If num is the player's slot, the player methods
			// then find null there and skip the animal.
			if(num == -1) return;
			if(mAnmSprite[num] == null) return;
			mAnmSprite[num].Destroy();
			mAnmSprite[num] = null;
		}
		
		// アニマルの削除
		public void RemoveAnmAll()
		{
			// キャラの配列を初期化。
			for (int num = 0; num < SPRITE_MAX; num++) {
				if(mAnmSprite[num] != null)
				{
					mAnmSprite[num].Destroy();
					mAnmSprite[num] = null;
				}
			}
			// Every animal slot is now empty, so the player animal reference is cleared as well.
			mPlayerAnimId = -1;
		}
		
		// オブジェクトの削除
		public void RemoveObjAll()
		{
			// オブジェクトの配列を初期化。
			for (int num = 0; num < SPRITE_MAX; num++) {
				// Objects are destroyed and their slots emptied. Nothing here unregisters them
				// from StageManger.
				if(mObjSprite[num] != null)
				{
					mObjSprite[num].Destroy();
					mObjSprite[num] = null;
				}
			}
		}
		
		
		//捕食ログ追加
		public void InitPreLog()
		{
			// 初期化。
			for (int num = 0; num < PRE_LOG_MAX; num++) {
				// Entries already present are overwritten without Destroy being called on them.
				// Each new entry gets the same Z depth that AddPre and AddPre2 use for
				// replacements.
				mPredLog[num] = new FoodSprite();
				mPredLog[num].Zdepth = 0.1f;
			}
			mPreLogCnt = 0;
		}
		
		// 捕食ログ削除
		public void RemovePreLog()
		{
			// キャラの配列を初期化。
			for (int num = 0; num < PRE_LOG_MAX; num++) {
					// This assumes InitPreLog has filled every slot; a null entry would throw
					// here.
					mPredLog[num].Destroy();
					// The whole log is emptied. AddPre and AddPre2 must not run again until
					// InitPreLog has refilled it.
					mPredLog[num] = null;
			}
			mPreLogCnt = 0;
		}
		
		#endregion
		
		#region ロデム関係
		// パラジェル登録
		public void SetParaDog(ParaSprite para)
		{
			// A negative mPlayerId means no player dog, for example after addChrysalis clears it.
			if(mPlayerId == -1) return;
			if(mSprite[mPlayerId] == null) return;
			// The para is attached to the player dog only. The player animal is not given one.
			mSprite[mPlayerId].mParaSprite = para;
		}
		// ダメージ
		public void SetDamagePlayer(int dmg)
		{
			// When both a player dog and a player animal exist, both take the damage.
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				mSprite[mPlayerId].AddDamage(dmg,1, false);
			}
			if(mPlayerAnimId != -1 && mAnmSprite[mPlayerAnimId] != null)
			{
				mAnmSprite[mPlayerAnimId].AddDamage(dmg,1);
			}
		}
		#endregion
		
		
		#region 追加・削除オブジェクト
		// オブジェクトの追加
		public void addObjSprite( int stg , int objId, int col, int row, int x, int y )
		{
			// When StageManger.CheckStgObj rejects the stage, nothing is created. The same gate
			// opens most of the add methods.
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			// Scale and offset tables are looked up by the tile index for this column and row, so
			// col and row must exist in that texture's parameter set.
			int index = CharaParam.mParams[objId].GetIndex(col,row);
			
			// Object slots are reused lazily. An inactive object found during the scan is
			// destroyed and replaced, while active ones are skipped. When all 500 are active,
			// nothing is added.
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i]                = new ObjSprite();
				mObjSprite[i].Set(stg, objId, col, row);
				mObjSprite[i].SetPos(x,y);
				mObjSprite[i].mUniScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mFoodScale = CharaParam.mParams[objId].scales[index][1];
				// Storing the slot index as mId lets ObjPredation and the GetPredation methods
				// match the sprite back to this slot.
				mObjSprite[i].mId        = i;
				
				// Registration happens after the sprite is fully configured, so the stage never
				// sees a half-built object.
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return;
			}
		}
		/// <summary>
		/// Same as the integer-position overload but positioned from a vector. There is no return
		/// value, so callers cannot tell whether a slot was found.
		/// </summary>
		public void addObjSprite( int stg , int objId, int col, int row, Vector2 pos )
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			int index = CharaParam.mParams[objId].GetIndex(col,row);
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i]                = new ObjSprite();
				mObjSprite[i].Set(stg, objId, col, row);
				mObjSprite[i].SetPos(pos);
				mObjSprite[i].mUniScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mFoodScale = CharaParam.mParams[objId].scales[index][1];
				mObjSprite[i].mId        = i;

				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return;
			}
		}
		/// <summary>
		/// Returns the created object. It returns null when the stage is rejected or when all 500
		/// slots hold active objects.
		/// </summary>
		public ObjSprite addObjSprite( int stg , int objId, int col, int row, int posX, int posY, int depth = 0 )
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			int index = CharaParam.mParams[objId].GetIndex(col,row);
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i]       = new ObjSprite();
				mObjSprite[i].Set(stg, objId, col, row);
				// Each depth step pulls the sprite 0.01 forward in Z. For example depth 2
				// subtracts 0.02.
				mObjSprite[i].Zdepth -= (float)depth * 0.01f;
				mObjSprite[i].SetPos(posX, posY);
				if(CharaParam.mParams[objId].isOfs)
				{
					// Offsets are copied as stored in the table, unscaled and unnegated, unlike
					// addWoodSprite.
					mObjSprite[i].OfsX = CharaParam.mParams[objId].ofs[index][0];
					mObjSprite[i].OfsY = CharaParam.mParams[objId].ofs[index][1];
				}
				mObjSprite[i].mUniScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mFoodScale = CharaParam.mParams[objId].scales[index][1];
				mObjSprite[i].mId        = i;
				
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return mObjSprite[i];
			}
			return null;
		}

		public ObjSprite addWoodSprite(int type, int stg , int objId, int col, int row, int posX, int posY, int depth = 0, int level = 0, int wood_num = -1)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			WoodObj obj = null;
			int index = CharaParam.mParams[objId].GetIndex(col,row);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				obj = new WoodObj();
				// The two nut anchor positions for this tile are copied only when the texture's
				// parameters define nuts.
				if(CharaParam.mParams[objId].nuts != null)
				{
					obj.mNutsPos[0][0] = CharaParam.mParams[objId].nuts[index][0][0];
					obj.mNutsPos[0][1] = CharaParam.mParams[objId].nuts[index][0][1];
					obj.mNutsPos[1][0] = CharaParam.mParams[objId].nuts[index][1][0];
					obj.mNutsPos[1][1] = CharaParam.mParams[objId].nuts[index][1][1];
				}

				// SetType runs before Set, so the type-13 fields below are set on top of it.
				obj.SetType(type);
				// For type 13, only tile 0,0 receives the fixed mCreateNo pair, while isClone is
				// cleared for every tile of that type.
				if(type == 13)
				{
					// ツボ縦積み
					if(col == 0 && row == 0)
					{
						obj.mCreateNo[0] = 82;
						obj.mCreateNo[1] = 83;
					}
					obj.isClone = false;
				}

				mObjSprite[i] = obj;
				mObjSprite[i].mType = ObjectType.Wood;
				mObjSprite[i].Set(stg , objId, col, row);
				// Wood uses a finer 0.001 step per depth level than other objects. The offsets are
				// negated and scaled by mScale, unlike the other add methods.
				mObjSprite[i].Zdepth -= (float)depth * 0.001f;
				mObjSprite[i].SetPos(posX, posY);
				if(CharaParam.mParams[objId].isOfs)
				{
					// mScale is read after Set has run. For example a table offset of 10 with
					// mScale 0.5 gives OfsX -5.
					mObjSprite[i].OfsX = -CharaParam.mParams[objId].ofs[index][0]  * mObjSprite[i].mScale;
					mObjSprite[i].OfsY = -CharaParam.mParams[objId].ofs[index][1]  * mObjSprite[i].mScale;
				}
				// Collision detail is applied only when the texture defines a cd table. Its four
				// values for this tile go to SetRangeDitail.
				if(CharaParam.mParams[objId].cd != null)
				{
					mObjSprite[i].SetRangeDitail(
						CharaParam.mParams[objId].cd[index][0],
						CharaParam.mParams[objId].cd[index][1],
						CharaParam.mParams[objId].cd[index][2],
						CharaParam.mParams[objId].cd[index][3]);
				}
				mObjSprite[i].mUniScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mFoodScale = CharaParam.mParams[objId].scales[index][1];
				
				// Defaults to -1 when the caller gives no wood number.
				mObjSprite[i].mWoodNo    = wood_num;
				
				mObjSprite[i].mId        = i;
				
				// Only level 0 is registered with the stage. Other levels return the object
				// unregistered, so the caller must attach it.
				if(level == 0)
				{
					StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				}
				return mObjSprite[i];
			}
			return null;
		
		}
		
		// オブジェクトの追加(木の実
		public ObjSprite addNutsSprite(int type, int stg , int objId, int col, int row, int posX, int posY, float depth = 0)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			// Nut types start at 12. Their texture id, column and row come from NutsList at index
			// type - 12, which overrides the objId, col and row arguments.
			if(type < 12) return null;
			
			NutsObj obj = null;
			
			// For example type 14 reads entry 2 of both NutsList tables, so the NutsList tables
			// must have an entry for every type the caller uses.
			objId = NutsList.mNutsTexId[type - 12];
			col   = NutsList.mNutsTexCR[type - 12][0];
			row   = NutsList.mNutsTexCR[type - 12][1];
			
			int index = CharaParam.mParams[objId].GetIndex(col,row);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				obj = new NutsObj();
				obj.SetType(type);

				mObjSprite[i] = obj;
				// Being typed Nuts puts the object under the Nuts rules of the hit tests, such as
				// the 1.2 scale in GetPredationObj and the checks in SearchMoney and CloneItem.
				mObjSprite[i].mType = ObjectType.Nuts;
				mObjSprite[i].Set(stg , objId, col, row);
				mObjSprite[i].Zdepth -= depth; 
				mObjSprite[i].mGravity = true;
				mObjSprite[i].SetPos(posX, posY);
				if(CharaParam.mParams[objId].isOfs)
				{
					mObjSprite[i].OfsX = CharaParam.mParams[objId].ofs[index][0];
					mObjSprite[i].OfsY = CharaParam.mParams[objId].ofs[index][1];
				}
				mObjSprite[i].mUniScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mFoodScale = CharaParam.mParams[objId].scales[index][1];
				
				mObjSprite[i].mId        = i;
				
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return mObjSprite[i];
			}
			return null;
		}
		
		/// <summary>
		/// Uses objId, col and row as given, unlike addNutsSprite. Init(type) runs before Set, and
		/// the object is typed Nuts, so the nut hit rules apply to it.
		/// </summary>
		public ObjSprite addGrowSprite(int type, int stg, int objId, int col, int row, int posX, int posY, float depth = 0)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			GrowSprite obj = null;
			int index = CharaParam.mParams[objId].GetIndex(col,row);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				obj = new GrowSprite();
				obj.Init(type);
								
				mObjSprite[i] = obj;
				mObjSprite[i].mType = ObjectType.Nuts;
				mObjSprite[i].Set(stg , objId, col, row);
				mObjSprite[i].Zdepth -= depth; 
				mObjSprite[i].mGravity = true;
				mObjSprite[i].SetPos(posX, posY);
				if(CharaParam.mParams[objId].isOfs)
				{
					mObjSprite[i].OfsX = CharaParam.mParams[objId].ofs[index][0];
					mObjSprite[i].OfsY = CharaParam.mParams[objId].ofs[index][1];
				}
				mObjSprite[i].mUniScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mFoodScale = CharaParam.mParams[objId].scales[index][1];
				
				mObjSprite[i].mId        = i;
				
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return mObjSprite[i];
			}
			return null;
		}
		
		public ObjSprite addHunsuiSprite( int stg , int objId, int col, int row, int posX, int posY, int depth = 0 )
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			// The companion sprite uses texture objId + 1 one depth level further back, and it is
			// held by the main sprite created below. If the companion cannot be created,
			// mHoldSprite is null.
			ObjSprite hunsui = addObjSprite(stg, objId + 1, col, row, posX, posY, depth + 1);
			int index = CharaParam.mParams[objId].GetIndex(col, row);
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i]            = new ObjSprite();
				mObjSprite[i].Set(stg, objId, col, row);
				mObjSprite[i].Zdepth     -= (float)depth * 0.01f;
				mObjSprite[i].SetPos(posX, posY);
				mObjSprite[i].mHoldSprite = hunsui;
				// Hold offset per tile: tile 1,0 gets (4, -5), tile 0,1 gets (0, -2), and every
				// other tile gets (4, -14).
				if(col == 1 && row == 0)
				{
					mObjSprite[i].mHoldOfs.Y = -5f;
					mObjSprite[i].mHoldOfs.X = 4f;
				}else if(col == 0 && row == 1)
				{
					mObjSprite[i].mHoldOfs.Y = -2f;
					mObjSprite[i].mHoldOfs.X = 0f;
				}else
				{
					mObjSprite[i].mHoldOfs.Y = -14f;
					mObjSprite[i].mHoldOfs.X = 4f;
				}
				// Only mScale is taken from the table here. mUniScale and mFoodScale are not set,
				// unlike the other object add methods.
				mObjSprite[i].mScale  = CharaParam.mParams[objId].scales[index][0];
				mObjSprite[i].mId   = i;
				
				// The type is assigned after Set, so Hunsui is the final type whatever Set
				// assigned.
				mObjSprite[i].mType = ObjectType.Hunsui;
				
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return mObjSprite[i];
			}
			return null;
		}

		
		// 太陽オブジェクトの追加
		public void addSunObjSprite( int stg , int objId, int col, int row, int posX, int posY )
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				// A texture with create == 0 adds nothing, but an inactive slot found earlier has
				// already been destroyed and emptied by this point.
				if(CharaParam.mParams[objId].create == 0) return;  //太陽時効果が無い
				mObjSprite[i] = new ObjSprite();
				// The tile is passed as -1, -1 and no scale or offset is applied. mId is set only
				// after the object is registered.
				mObjSprite[i].Set(stg, objId, -1, -1 );
				mObjSprite[i].SetPos(posX,posY);
				mObjSprite[i].mGravity = true;
				
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				mObjSprite[i].mId        = i;
				return;
			}
		}
		// 属性子の追加
		public void addElementSprite( int stg, int attr, int posX, int posY, int hp = 50, ObjectType type = ObjectType.Element, int vecX = 0, int vecY = 0, int pow = 5, int friend = 0)
		{
			// CheckStgObj runs before the 0 to 63 range test, so it receives stage ids outside
			// that range too.
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			// hp is given in seconds and converted to frames at 60 per second. For example the
			// default 50 becomes 3000 frames.
			hp *= 60; //ダメージ計算用にframe数へ
			// Stage ids run from 0 to 63, which is the 8x8 grid used by SearchStgVec.
			if(stg < 0) return;
			if(stg >63) return;
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i] = new ObjElement();
				mObjSprite[i].mAttr = attr;
				// Texture 110 at column 3 is fixed, and the attribute picks the row, so attr must
				// be a row that texture has.
				mObjSprite[i].Set(stg, 110, 3, attr);
				mObjSprite[i].SetPos(posX,posY);
				mObjSprite[i].mPow      = pow;
				// The friend flag goes into mInfo[7].
				mObjSprite[i].mInfo[7]  = friend;
				mObjSprite[i].mAcc.X    = vecX;
				mObjSprite[i].mAcc.Y    = vecY;
				mObjSprite[i].mPara     = 1;
				mObjSprite[i].mType     = type;
				mObjSprite[i].mActive   = true;
				mObjSprite[i].mGravity  = true;
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				mObjSprite[i].mId        = i;
				mObjSprite[i].isLifeGage = true;
    			// The lifetime in frames is stored as the maximum. For example hp 10 gives 600.
    			mObjSprite[i].mLifeFrameMax   = hp;
				return;
			}
		}
		
		// 属性子の追加
		public ObjSprite addElementObj( int stg, int attr, int posX, int posY, int hp = 50, ObjectType type = ObjectType.Element, int vecX = 0, int vecY = 0, int friend = 0)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			hp *= 60; //ダメージ計算用にframe数へ
			if(stg < 0) return null;
			if(stg >63) return null;
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i] = new ObjElement();
				mObjSprite[i].Set(stg, 110, 3, attr);
				mObjSprite[i].SetPos(posX,posY);
				mObjSprite[i].mInfo[7]  = friend;
				mObjSprite[i].mPow      = 5;
				mObjSprite[i].mAcc.X    = vecX;
				mObjSprite[i].mAcc.Y    = vecY;
				mObjSprite[i].mAttr     = attr;
				mObjSprite[i].mPara     = 1;
				mObjSprite[i].mType     = type;
				mObjSprite[i].mActive   = true;
				mObjSprite[i].mGravity  = true;
				mObjSprite[i].mId        = i;
				mObjSprite[i].isLifeGage = true;
				mObjSprite[i].mLifeFrameMax   = hp;

				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return mObjSprite[i];
			}
			return null;
		}
		
		/// <summary>
		/// Creates an element with no position, gravity or lifetime, and without the 0 to 63 stage
		/// test. ObjPredation uses it to make a food object that is discarded right away.
		/// </summary>
		public ObjSprite addElement( int stg, int attr, int pow = 5 ,int type = 0)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i] = new ObjElement();
				mObjSprite[i].Set(stg, 110, 3, attr);
				mObjSprite[i].mPow      = pow;
				mObjSprite[i].mAttr     = attr;
				mObjSprite[i].mPara     = 1;
				// Type 0 gives a normal element, and any other value gives a beam element.
				if(type == 0)
				{
					mObjSprite[i].mType     = ObjectType.Element;
				}else{
					mObjSprite[i].mType     = ObjectType.BeamElement;
				}
				mObjSprite[i].mActive   = true;
				mObjSprite[i].mId        = i;
				mObjSprite[i].isLifeGage = true;
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				return mObjSprite[i];
			}
			return null;
		}
		
		// 属性子の追加
		public void addElementBeam( int stg, int attr, int posX, int posY, int vecX = 0, int vecY = 0, int pow = 5)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			if(stg < 0) return;
			if(stg >63) return;
			
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				mObjSprite[i] = new ObjElement();
				mObjSprite[i].Set(stg, 110, 3, attr);
				mObjSprite[i].SetPos(posX,posY);
				mObjSprite[i].mPow      = pow;
				mObjSprite[i].mAcc.X    = vecX;
				mObjSprite[i].mAcc.Y    = vecY;
				mObjSprite[i].mAttr     = attr;
				// Beams get mPara 0 and no gravity, unlike the elements above, which use mPara 1
				// and gravity.
				mObjSprite[i].mPara     = 0;
				mObjSprite[i].mType     = ObjectType.BeamElement;
				mObjSprite[i].mActive   = true;
				mObjSprite[i].mGravity  = false;
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				mObjSprite[i].mId        = i;
				mObjSprite[i].isLifeGage = true;
				// 3000 frames is the same as the 50-second default of the element methods after
				// their conversion at 60 frames per second.
				mObjSprite[i].mLifeFrameMax = 3000;
				return;
			}
		}
		
		public void addCharacterSprite( int stg, int attr, Vector2 pos, int type = 0)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			// tid stays 0 for any type other than 0, 1 or 2. The second branch below then assigns
			// no sprite class, so callers must pass one of those three types.
			int tid = 0;
			// r falls in 0 to 99, so r < 75 gives the 75% branch in the modes below.
			int r = CUtil.Rand % PRE_LOG_MAX;
			int ops = 0;
			if(type == 0)
			{
				if(attr == -1)//子供モード
				{
					// ops falls in 0 to 7 and is stored on the child as its option type. Six of
					// the eight values pick the first texture.
					ops = CUtil.Rand % 8;
					//75%:胃 25%:制空権
					if(ops < 6)
					{
						tid = 181;
					}else{
						tid = 182;
					}
				}else if(attr == -2)//ハンマーモード
				{
					tid = 173;
				}else if(attr == -3)//業突くモード
				{
					tid = 172;
				}else if(attr == -4)//エンジェルモード
				{
					tid = 180;
				}else if(AttrParam.attr[attr] == 0)//図鑑:モード		// 水：レレ or 虫：ムシボ
				{
					if(r < 75) tid = 175;//75%:レレ
					else       tid = 170;//25%:ムシボ
				}else if(AttrParam.attr[attr] == 1)//図鑑:モード		// 炎：ヒジリ or 花：ハルカ
				{
					if(r < 75) tid = 13;//75%:ヒジリ
					else       tid = 11;//25%:ハルカ
				}else if(AttrParam.attr[attr] == 2)//図鑑:モード		// 風：フワウミ or 光：ココロ
				{
					if(r < 75) tid = 10;//75%:フワウミ
					else       tid = 12;//25%:ココロ
				}else										//図鑑:モード		// 土：ユアル or 生、海、光：ヨキマド
				{
					if(r < 75) tid = 8;//75%:ユアル
					else       tid = 7;//25%:ヨキマド
				}
			}else if(type == 1)
			{
				// 鹿：テイ
				tid = 169;
			}else if(type == 2)
			{
				//猫耳猫
				tid = 9;
			}
			// Scales are taken from tile 0,0 of the chosen texture.
			int index = CharaParam.mParams[tid].GetIndex(0,0);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					// The class is chosen by repeating the same branches as above and testing
					// which tid was picked, so the random roll decides both texture and class.
					if(type == 0)
					{
						if(attr == -1)//子供モード
						{
							mAnmSprite[i] = new ChildSprite();
							
							mAnmSprite[i].Zdepth = 0.61f;
							mAnmSprite[i].mOpsionType = ops;
						}else if(attr == -2)//ハンマーモード
						{
							mAnmSprite[i] = new HammerSprite();
						}else if(attr == -3)//業突くモード
						{
							mAnmSprite[i] = new OwnerSprite();
							mAnmSprite[i].Zdepth = 0.61f;
						}else if(attr == -4)//エンジェルモード
						{
							mAnmSprite[i] = new LeonardoSprite();
							mAnmSprite[i].Zdepth = 0.61f;
						}else if(AttrParam.attr[attr] == 0)//図鑑:モード		
						{
							if(tid == 175)
							{
								mAnmSprite[i] = new MouseSprite();
							}else{
								mAnmSprite[i] = new BirgusSprite();
							}
						}else if(AttrParam.attr[attr] == 1)//図鑑:モード		
						{
							if(tid == 13)
							{
								mAnmSprite[i] = new FishSprite();
							}else{
								mAnmSprite[i] = new CrabSprite();
							}
						}else if(AttrParam.attr[attr] == 2)//図鑑:モード		
						{
							if(tid == 10)
							{
								mAnmSprite[i] = new BirdSprite();
							}else{
								mAnmSprite[i] = new WormSprite();
							}
						}else										//図鑑:モード		
						{
							if(tid == 8)//75%:ユアル
							{
								mAnmSprite[i] = new SquirrelSprite();//75%:ユアル
							}else{
								mAnmSprite[i] = new MartesSprite();//25%:ヨキマド
							}
						}
					}else if(type == 1)
					{
						mAnmSprite[i] = new DeerSprite();
					}else if(type == 2)
					{
						mAnmSprite[i] = new CatSprite();
					}
					// The collision size comes from tile 0 of the loaded texture. For example a
					// 64-pixel-wide tile gives mRange 64, a half-size collision width of 32 × 1.4
					// = 44.8, and a full-size width of 89.6.
					mAnmSprite[i].pSprite       = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[tid].mFilename);
					mAnmSprite[i].mTex_Id       = tid;
					mAnmSprite[i].mPos          = pos;
					mAnmSprite[i].mRange[0]     = mAnmSprite[i].pSprite.GetTileWidth(0);
					mAnmSprite[i].mRange[1]     = mAnmSprite[i].pSprite.GetTileHeight(0);
					mAnmSprite[i].mStg          = stg;
					// A fixed 1.4 scale applies to all of these animals, and the collision widths
					// below are multiplied by it.
					mAnmSprite[i].mScale        = 1.4f;
					mAnmSprite[i].mUniScale     = CharaParam.mParams[tid].scales[index][0];
					mAnmSprite[i].mFoodScale    = CharaParam.mParams[tid].scales[index][1];
					
					// The angel and other negative modes use half the tile size scaled as the
					// collision range. Attribute group 0 uses the full tile size and a larger Y
					// offset.
					if (attr == -4)
					{
						mAnmSprite[i].mRangeCol[0]  = (mAnmSprite[i].mRange[0] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].mRangeCol[1]  = (mAnmSprite[i].mRange[1] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].OfsY          = 1f * 30;
					}else if(attr < 0)
					{
						mAnmSprite[i].mRangeCol[0]  = (mAnmSprite[i].mRange[0] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].mRangeCol[1]  = (mAnmSprite[i].mRange[1] >> 1) * mAnmSprite[i].mScale;
					}else if(AttrParam.attr[attr] == 0)//図鑑:モード		
					{
						mAnmSprite[i].mRangeCol[0]  = mAnmSprite[i].mRange[0] * mAnmSprite[i].mScale;
						mAnmSprite[i].mRangeCol[1]  = mAnmSprite[i].mRange[1] * mAnmSprite[i].mScale;
						mAnmSprite[i].OfsY          = 1f * 50;
					}else										//図鑑:モード		
					{
						mAnmSprite[i].mRangeCol[0]  = (mAnmSprite[i].mRange[0] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].mRangeCol[1]  = (mAnmSprite[i].mRange[1] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].OfsY          = 1f * 30;
					}

					mAnmSprite[i].mActive       = true;
					// Negative mode attributes cannot index AttrParam, so those sprites get
					// anm_type 0.
					if(attr < 0)
					{
						mAnmSprite[i].mAttr         = attr;//キャラ属性
						mAnmSprite[i].mId           = i;
						mAnmSprite[i].anm_type      = 0;
					}else{
						mAnmSprite[i].mAttr         = attr;//キャラ属性
						mAnmSprite[i].mId           = i;
						mAnmSprite[i].anm_type      = AttrParam.attr[attr];
					}
					// Every animal from this method starts with life 60, HP 10 of 10 and gravity
					// on.
					mAnmSprite[i].mLife = 60;
					mAnmSprite[i].isLifeGage = true;
					mAnmSprite[i].mHp = 10;
					mAnmSprite[i].mHpMax = 10;
					mAnmSprite[i].mGravity = true;
					
					// Init runs only after every field is set. The stage receives the animal after
					// Init has run.
					mAnmSprite[i].Init();
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}	
			}
		}
		/// <summary>
		/// Places an AngelSprite using texture 0 in the first empty animal slot. SearchGoddes later
		/// treats any active animal with texture 0 as proof that one remains.
		/// </summary>
		public void addGoddess( int stg, Vector2 pos)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			int tid = 0;
			int r = CUtil.Rand % 2;
			int index = CharaParam.mParams[tid].GetIndex(0,0);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					mAnmSprite[i] = new AngelSprite();
					mAnmSprite[i].pSprite       = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[tid].mFilename);
					mAnmSprite[i].mTex_Id       = tid;
					mAnmSprite[i].mPos          = pos;
					mAnmSprite[i].mRange[0]     = mAnmSprite[i].pSprite.GetTileWidth(0);
					mAnmSprite[i].mRange[1]     = mAnmSprite[i].pSprite.GetTileHeight(0);
					mAnmSprite[i].mStg          = stg;
					mAnmSprite[i].mScale        = 1.4f;
					mAnmSprite[i].mUniScale     = CharaParam.mParams[tid].scales[index][0];
					mAnmSprite[i].mFoodScale    = CharaParam.mParams[tid].scales[index][1];
					
					mAnmSprite[i].mRangeCol[0]  = (mAnmSprite[i].mRange[0] >> 1) * mAnmSprite[i].mScale;
					mAnmSprite[i].mRangeCol[1]  = (mAnmSprite[i].mRange[1] >> 1) * mAnmSprite[i].mScale;
					mAnmSprite[i].OfsY          = 1f * 30;

					mAnmSprite[i].mActive       = true;
					mAnmSprite[i].mId           = i;
					mAnmSprite[i].anm_type      = 0;
					mAnmSprite[i].mLife         = 60;
					mAnmSprite[i].isLifeGage    = true;
					mAnmSprite[i].mHp           = 10;
					mAnmSprite[i].mHpMax        = 10;
					mAnmSprite[i].mGravity      = true;
					
					mAnmSprite[i].Init();
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}	
			}
		}
		
		public void addInvader( int stg, int type, Vector2 pos)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			int tid = 0;
			int r = CUtil.Rand % 2;
			// Types 0 to 3 map to textures 14 to 17. Any other type leaves texture 0.
			switch(type)
			{
			case 0: tid = 14; break;
			case 1: tid = 15; break;
			case 2: tid = 16; break;
			case 3: tid = 17; break;
			}
			int index = CharaParam.mParams[tid].GetIndex(0,0);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					// The invader is built in a local and stored in the slot only after Init and
					// SetInv have run.
					InvaderSprite spr = new InvaderSprite();
					spr.pSprite       = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[tid].mFilename);
					spr.mTex_Id       = tid;
					spr.mPos          = pos;
					spr.mRange[0]     = spr.pSprite.GetTileWidth(0);
					spr.mRange[1]     = spr.pSprite.GetTileHeight(0);
					spr.mStg          = stg;
					spr.mScale        = 1.4f;
					spr.mUniScale     = CharaParam.mParams[tid].scales[index][0];
					spr.mFoodScale    = CharaParam.mParams[tid].scales[index][1];
					
					spr.mRangeCol[0]  = spr.mRange[0] * spr.mScale;
					spr.mRangeCol[1]  = spr.mRange[1] * spr.mScale;
					spr.OfsY          = 1f * 30;

					spr.mActive       = true;
					spr.mId           = i;
					spr.anm_type      = 0;
					spr.mLife         = 60;
					spr.isLifeGage    = true;
					spr.mHp           = 10;
					spr.mHpMax        = 10;
					spr.mGravity      = true;
					
					// Every invader gets attribute 2, which feeds the attribute matchups in
					// CheckDamage and CheckCharacter.
					spr.mAttr 		  = 2;
					
					spr.Init();
					// mInvType is set after Init, so SetInv applies the invader variant on top of
					// the defaults that Init sets.
					spr.mInvType = type;
					spr.SetInv();
					mAnmSprite[i] = spr;
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}	
			}
		}
		
		/// <summary>
		/// Skips the CheckStgObj gate and sets no texture or mId here. It returns the slot index,
		/// or -1 when the animal pool is full.
		/// </summary>
		public int addCharacterSpriteHM( int stg, int attr, Vector2 pos, int type = 0)
		{
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					HumanSprite spr = new HumanSprite();
					spr.mScale = 1f;
					spr.mRow = 1;
					spr.Zdepth = 0.6f;
					spr.mActive = true;
					spr.mStg = stg;
					spr.mPos = pos;
					// The type argument is stored as mEndType. attr is not used by this method.
					spr.mEndType = type;
					spr.Init();
					mAnmSprite[i] = spr;
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return i;	
				}	
			}
			return -1;
		}
		
		/// <summary>
		/// Skips the CheckStgObj gate. The texture depends only on the attribute's mapped value,
		/// with no random roll, and the animal becomes the player.
		/// </summary>
		public void addCharacterSpriteU( int stg, int attr, Vector2 pos, int type = 0 )
		{
			int tid = 0;
			if(AttrParam.attr[attr] == 0)//図鑑:モード		// 水：レレ or 虫：ムシボ
			{
				tid = 175;
			}else if(AttrParam.attr[attr] == 1)//図鑑:モード		// 炎：ヒジリ or 花：ハルカ
			{
				tid = 13;
			}else if(AttrParam.attr[attr] == 2)//図鑑:モード		// 風：フワウミ or 光：ココロ
			{
				tid = 10;
			}else										//図鑑:モード		// 土：ユアル or 生、海、光：ヨキマド
			{
				tid = 8;
			}
			int index = CharaParam.mParams[tid].GetIndex(0,0);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					mAnmSprite[i] = new UniqueAnimal();
					mAnmSprite[i].pSprite       = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[tid].mFilename);
					mAnmSprite[i].mTex_Id       = tid;
					mAnmSprite[i].mPos          = pos;
					mAnmSprite[i].mRange[0]     = mAnmSprite[i].pSprite.GetTileWidth(0);
					mAnmSprite[i].mRange[1]     = mAnmSprite[i].pSprite.GetTileHeight(0);
					mAnmSprite[i].mStg          = stg;
					mAnmSprite[i].mScale        = 1.4f;
					mAnmSprite[i].mUniScale     = CharaParam.mParams[tid].scales[index][0];
					mAnmSprite[i].mFoodScale    = CharaParam.mParams[tid].scales[index][1];
					if(AttrParam.attr[attr] == 0)//図鑑:モード		
					{
						mAnmSprite[i].mRangeCol[0]  = mAnmSprite[i].mRange[0] * mAnmSprite[i].mScale;
						mAnmSprite[i].mRangeCol[1]  = mAnmSprite[i].mRange[1] * mAnmSprite[i].mScale;
						mAnmSprite[i].OfsY          = 1f * 50;
					}else										//図鑑:モード		
					{
						mAnmSprite[i].mRangeCol[0]  = (mAnmSprite[i].mRange[0] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].mRangeCol[1]  = (mAnmSprite[i].mRange[1] >> 1) * mAnmSprite[i].mScale;
						mAnmSprite[i].OfsY          = 1f * 30;
					}

					mAnmSprite[i].mActive       = true;
					mAnmSprite[i].mAttr         = attr;//キャラ属性
					mAnmSprite[i].mId           = i;
					mAnmSprite[i].anm_type      = AttrParam.attr[attr];
					mAnmSprite[i].mLife = 60;
					mAnmSprite[i].isLifeGage = true;
					mAnmSprite[i].mHp = 10;
					mAnmSprite[i].mHpMax = 10;
					mAnmSprite[i].mGravity = true;
					
					mAnmSprite[i].Init();
					// This animal becomes the player-controlled sprite used by SetTarget,
					// CheckDamage and similar calls.
					mPlayerAnimId = i;//プレイヤーID登録
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}	
			}
		}
		
		/// <summary>
		/// Always uses texture 2 with full-size collision. attr is kept as the attribute and mapped
		/// through AttrParam for anm_type.
		/// </summary>
		public void addCharacterSpriteWR( int stg, int attr, Vector2 pos, int type = 0 )
		{
			
			int tid = 2;

			int index = CharaParam.mParams[tid].GetIndex(0,0);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					mAnmSprite[i] = new WaterElravo();
					mAnmSprite[i].pSprite       = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[tid].mFilename);
					mAnmSprite[i].mTex_Id       = tid;
					mAnmSprite[i].mPos          = pos;
					mAnmSprite[i].mRange[0]     = mAnmSprite[i].pSprite.GetTileWidth(0);
					mAnmSprite[i].mRange[1]     = mAnmSprite[i].pSprite.GetTileHeight(0);
					mAnmSprite[i].mStg          = stg;
					mAnmSprite[i].mScale        = 1.4f;
					mAnmSprite[i].mUniScale     = CharaParam.mParams[tid].scales[index][0];
					mAnmSprite[i].mFoodScale    = CharaParam.mParams[tid].scales[index][1];
					mAnmSprite[i].mRangeCol[0]  = mAnmSprite[i].mRange[0] * mAnmSprite[i].mScale;
					mAnmSprite[i].mRangeCol[1]  = mAnmSprite[i].mRange[1] * mAnmSprite[i].mScale;
					mAnmSprite[i].OfsY          = 1f * 50;
					

					mAnmSprite[i].mActive       = true;
					mAnmSprite[i].mAttr         = attr;//キャラ属性
					mAnmSprite[i].mId           = i;
					mAnmSprite[i].anm_type      = AttrParam.attr[attr];
					mAnmSprite[i].mLife = 60;
					mAnmSprite[i].isLifeGage = true;
					mAnmSprite[i].mHp = 10;
					mAnmSprite[i].mHpMax = 10;
					mAnmSprite[i].mGravity = true;
					
					mAnmSprite[i].Init();
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}	
			}
		}

		// かしずきキャラオブジェクトの追加
		public bool addChildSprite( int stg, int attr, Vector2 pos, int type = 0 )
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return false;
			int tid = 0;
			int ops = 0;
			ops = type;  //胃：制空権
			// Option types below 6 use one texture and 6 or above use the other. The attribute is
			// always forced to 3.
			if(ops < 6)
			{
				tid = 181;
			}else{
				tid = 182;
			}
			// The attr argument is ignored because it is overwritten here, so every child has
			// attribute 3.
			attr = 3;
			
			int index = CharaParam.mParams[tid].GetIndex(0,0);
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)
				{
					mAnmSprite[i] = new ChildSprite();
					mAnmSprite[i].Zdepth = 0.61f;
					mAnmSprite[i].mOpsionType = ops;
					mAnmSprite[i].pSprite                = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[tid].mFilename);
					mAnmSprite[i].mTex_Id                = tid;
					mAnmSprite[i].mPos                   = pos;
					mAnmSprite[i].mRange[0]              = mAnmSprite[i].pSprite.GetTileWidth(0);
					mAnmSprite[i].mRange[1]              = mAnmSprite[i].pSprite.GetTileHeight(0);
					mAnmSprite[i].mStg                   = stg;
					// Children use scale 1.0 rather than the 1.4 used for other animals.
					mAnmSprite[i].mScale                 = 1.0f;
					mAnmSprite[i].mUniScale              = CharaParam.mParams[tid].scales[index][0];
					mAnmSprite[i].mFoodScale             = CharaParam.mParams[tid].scales[index][1];
					mAnmSprite[i].mRangeCol[0]           = (mAnmSprite[i].mRange[0] >> 1) * mAnmSprite[i].mScale;
					mAnmSprite[i].mRangeCol[1]           = (mAnmSprite[i].mRange[1] >> 1) * mAnmSprite[i].mScale;

					mAnmSprite[i].mActive                = true;
					mAnmSprite[i].mAttr                         = attr;//キャラ属性
					mAnmSprite[i].mId                    = i;
					
					mAnmSprite[i].anm_type               = 0;
					mAnmSprite[i].mLife = 60;
					mAnmSprite[i].isLifeGage    = true;
					mAnmSprite[i].mHp = 10;
					mAnmSprite[i].mHpMax        = 10;
					mAnmSprite[i].mGravity      = true;
					
					mAnmSprite[i].Init();
	
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return true;
				}
			}
			return false;
		}
		
		// 未知のオブジェクトの追加
		public void addUnkSprite(int stg, Vector2 pos, int col, int row, int type = 0)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				// Unlike the lazy-reuse methods, an inactive object is overwritten here without
				// Destroy. Update may already have released it.
				if(mObjSprite[i] == null || !mObjSprite[i].mActive)
				{
					UnkSprite obj = new UnkSprite();
					obj.mTypeUnk = type;
					obj.Set(stg, 159, col, row);
					obj.mUpdater = null;
					// The updater is replaced with an UnkUpdater2 bound to this object.
					obj.mUpdater = new UnkUpdater2(obj);
			
					obj.mGravity = true;

					mObjSprite[i] = obj;
					// The spawn point is shifted 60 down, applied to the local copy of pos.
					pos.Y += 60;
					mObjSprite[i].SetPos(pos);
					// Registered without a stage argument. The scales come from fixed tile 0 of
					// texture 159 rather than from GetIndex, and GetPredationObj widens texture
					// 159's hit area to 1.5.
					StageManger.mpInstance.AddObj(mObjSprite[i]);
					
					mObjSprite[i].mUniScale = CharaParam.mParams[159].scales[0][0];
					mObjSprite[i].mFoodScale = CharaParam.mParams[159].scales[0][1];
					mObjSprite[i].mId        = i;
					mObjSprite[i].mLife      = 30;
					mObjSprite[i].isLifeGage = true;
					
					return;
				}
			}
		}
		
		// さなぎ
		public void addChrysalis( int stg ,Vector2 pos, int attr)
		{
			ChrysalisSprite spr = new ChrysalisSprite();
			spr.Set(stg, 0, 0);
			spr.mAttr = attr;
			spr.mPos = pos;
			// The dog player is cleared in favour of the chrysalis, which takes the animal player
			// slot below. Stored in an inactive slot, it overwrites the reference without calling
			// Destroy.
			mPlayerId = -1;
			UIManager.mpInstance.ParaActhive(false);
			UIManager.mpInstance.SetEndBtn(true);
			// Runs before the chrysalis is stored, so only sprites that already exist are
			// surprised and the chrysalis itself is not.
			SetSurprise();
			if(CUtil.Rand % 2 == 0)
			{
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.rodecyumusou1, 1f, true);
			}else{
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.rodecyumusou2, 1f, true);
			}
			
			// 動物キャラの配列を初期化。
			for (int i = 0; i < SPRITE_MAX; i++) {
				// If no slot is free, the chrysalis is never stored or registered, yet mPlayerId
				// has already been cleared above.
				if(mAnmSprite[i] == null || !mAnmSprite[i].mActive)
				{
					mAnmSprite[i] = spr;
					mPlayerAnimId = i;//プレイヤーID登録
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}
			}
		}
		
		// ロデム匂い
		public void addElravoSmell( int stg ,Vector2 pos, bool flip)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return;
			// 初期化。
			for (int i = 0; i < SPRITE_MAX; i++) {
				// Inactive slots are overwritten without Destroy, as in addUnkSprite.
				if(mObjSprite[i] == null || !mObjSprite[i].mActive)
				{
					ElravoSmell spr = new ElravoSmell();
					spr.Set(stg, 183, 1, 3);
					mObjSprite[i] = spr;
					mObjSprite[i].SetPos(pos);
					mObjSprite[i].mFlip = flip;
					StageManger.mpInstance.AddObj(mObjSprite[i]);
					mObjSprite[i].mScale = 0.6f;
					mObjSprite[i].mFoodScale = 0.6f;
					mObjSprite[i].mId        = i;
					mObjSprite[i].mLife      = 10;
					mObjSprite[i].isLifeGage = true;
					// Power is 100 plus the body's second element value. For example an element
					// value of 20 gives 120.
					mObjSprite[i].mPow       = 100 + BodyManager.mpInstance.mElementValue[1];
					return;
				}
			}
		}		
		
		
		// 太陽追加
		public void addSun( int stg, int num, Vector2 pos, int type, bool comp = false)
		{
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] == null)      // スプライトがなければ
				{
					SunSprite spr = new SunSprite();
					spr.mPos = pos;
					spr.mAttr = type;
					spr.OfsY = 100.0f;
					spr.mType = ObjectType.Sun;
					spr.mId = i;
					
					// Types 0 and 1 both use tile 0,0, type 2 uses 0,1 and type 3 uses 1,1. Any
					// other type never calls Set.
					if(type == 0)
					{
						spr.Set(stg, 0, 0);
					}else if(type == 1)
					{
						spr.Set(stg, 0, 0);
					}else if(type == 2)
					{
						spr.Set(stg, 0, 1);
					}else if(type == 3)
					{
						spr.Set(stg, 1, 1);
					}
					spr.comps_flg = comp;
					mAnmSprite[i] = spr;
					StageManger.mpInstance.AddAnimal(mAnmSprite[i],stg);
					return;
				}
			}
		}
		
		// クリスタル追加
		public ObjSprite addCrystal( int stg, Vector2 pos, int type, bool create = false)
		{
			// Both the stage gate and the 0 to 63 range test apply, as in the element methods.
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			if(stg < 0) return null;
			if(stg >63) return null;
			
			for (int i = 0; i < SPRITE_MAX; i++) {
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				CrystalSprite spr = new CrystalSprite();
				spr.isCreate = create;
				mObjSprite[i] = spr;
				// The texture is 196 plus type. Crystals are skipped by GetPredationObj and both
				// Tag variants.
				mObjSprite[i].Set(stg, 196 + type, 0, 0);
				mObjSprite[i].SetPos(pos);
				mObjSprite[i].mType     = ObjectType.Crystal;
				mObjSprite[i].mActive   = true;
				mObjSprite[i].mGravity  = true;
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				mObjSprite[i].mId        = i;
				mObjSprite[i].isLifeGage = true;
				mObjSprite[i].mLife      = 30;
				mObjSprite[i].OfsY       = -20f;
				mObjSprite[i].mAttr      = 2;
				return mObjSprite[i];
			}
			return null;
		}

		/// <summary>
		/// Every sun on every stage is destroyed, and its slot emptied at once instead of waiting
		/// for Update.
		/// </summary>
		public void removeSun()
		{
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] != null)
				{
					if(mAnmSprite[i].mType == ObjectType.Sun)
					{
						mAnmSprite[i].Destroy();
						mAnmSprite[i] = null;
					}
				}
			}
		}
		
		
		public ObjSprite addSeed( int stg, int x, int y)
		{
			// Only one seed exists at a time; a second request returns null.
			if(mSeed != null) return null;
			mSeed = new SeedSprite();
			mSeed.Set(stg, 0, 0, 0);
			// mRange is read after Set, so the seed is centred on x, y. For example x 100 with a
			// range of 40 gives mPos.X 80.
			mSeed.mPos.X = x - mSeed.mRange[0] / 2;
			mSeed.mPos.Y = y - mSeed.mRange[1] / 2;
			// The sound plays only when the seed appears on the stage currently being viewed.
			if(StageManger.mpInstance.mViewTargrt == stg)
			{
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sento3_Wav, 1f, true);
			}
			
			return mSeed;
		}
		/// <summary>
		/// Destroys and forgets the seed. SeedCheck does the same after it converts the seed into a
		/// para.
		/// </summary>
		public void removeSeed()
		{
			if(mSeed != null)
			{
				mSeed.Destroy();
				mSeed = null;
			}
		}
		
		// ゲロ！
		public ObjSprite addVomit( int stg, int x, int y)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			VomitLeaf obj = null;
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mActive) continue;
					mObjSprite[i].Destroy();
					mObjSprite[i] = null;
				}
				obj = new VomitLeaf();
				obj.Set(stg, 0, 0, 0);
				mObjSprite[i] = obj;
				mObjSprite[i].mType = ObjectType.Nuts;
				
				// Centred on the given point the same way as the seed, with the size that Set
				// assigned.
				mObjSprite[i].mPos.X = x - mObjSprite[i].mRange[0] / 2;
				mObjSprite[i].mPos.Y = y - mObjSprite[i].mRange[1] / 2;
				
				mObjSprite[i].mId        = i;
				
				StageManger.mpInstance.AddObj(mObjSprite[i],stg);
				
				return mObjSprite[i];
			}
			return null;
		}
		#endregion
		
		// パラジェル追加
		public void addPara()
		{
			ItemSprite item          = new ItemSprite();
			item.Init();
			CUtil.mpCharacterListRef.Add(item);
			
			BaseSprite item_spr      = new BaseSprite();
			item_spr.pSprite         = Pyg_Graphics.SpriteMgr.GetTileSprite("para_berry.png");
			item_spr.mRange[0]       = item_spr.pSprite.GetTileWidth(0);
			item_spr.mRange[1]       = item_spr.pSprite.GetTileHeight(0);
			item_spr.mRangeCol[0]    = item_spr.mRange[0] / 2;
			item_spr.mRangeCol[1]    = item_spr.mRange[1] / 2;
			item_spr.Zdepth          = 0.42f;//ヤマ子の前側
			item_spr.mCol            = 0;
			item_spr.mRow            = 4;
			item_spr.mHoldSprite     = item;
			// The berry starts hidden.
			item_spr.mRender         = false;
			CUtil.mpCharacterListRef.Add(item_spr);
			
			BaseSprite para_front    = new BaseSprite();
			para_front.pSprite       = Pyg_Graphics.SpriteMgr.GetTileSprite("element.png");
			para_front.mRange[0]     = para_front.pSprite.GetTileWidth(0);
			para_front.mRange[1]     = para_front.pSprite.GetTileHeight(0);
			para_front.mRangeCol[0]  = para_front.mRange[0] / 2;
			para_front.mRangeCol[1]  = para_front.mRange[1] / 2;
			para_front.Zdepth        = 0.41f;
			para_front.mCol          = 0;
			CUtil.mpCharacterListRef.Add(para_front);
			
			BaseSprite para_back     = new BaseSprite();
			para_back.pSprite        = Pyg_Graphics.SpriteMgr.GetTileSprite("element.png");
			para_back.mRange[0]      = para_back.pSprite.GetTileWidth(0);
			para_back.mRange[1]      = para_back.pSprite.GetTileHeight(0);
			para_back.mRangeCol[0]   = para_back.mRange[0] / 2;
			para_back.mRangeCol[1]   = para_back.mRange[1] / 2;
			para_back.Zdepth         = 0.421f;
			para_back.mCol           = 0;
			para_back.mRow           = 1;
			CUtil.mpCharacterListRef.Add(para_back);

			// インスタンスを作る
			mPara                       = new ParaSprite();
			mPara.pSprite               = Pyg_Graphics.SpriteMgr.GetTileSprite("all_para.png");
			mPara.mRange[0] 	        = mPara.pSprite.GetTileWidth(0);
			mPara.mRange[1]             = mPara.pSprite.GetTileHeight(0);
			// The item starts off-screen, 100 to the right of the stage width and 200 above the
			// top.
			mPara.mPos.X                = (float)ElravoApp.mpInstance.mStgWidth + (float)PRE_LOG_MAX;	   // 座標Ｘ
			mPara.mPos.Y                = -200f;	   
			mPara.OfsY                  = (float)-15;
			mPara.mHoldSprite           = item_spr;
			mPara.mScale                = 0.7f;
			// Collision is half the tile size times the 0.7 scale. For example a 100-pixel tile
			// gives 35.
			mPara.mRangeCol[0]          = (mPara.mRange[0] >> 1) * mPara.mScale;
			mPara.mRangeCol[1]          = (mPara.mRange[1] >> 1) * mPara.mScale;
			mPara.mEfFront              = para_front;
			mPara.mEfBack               = para_back;
			mPara.Zdepth                = 0.43f;
			mPara.mActive               = true;
			mPara.mState                = 0;
			mPara.mAttr                 = 6;
			// The para belongs to the stage being viewed when it is created.
			mPara.mStg                  = StageManger.mpInstance.mViewTargrt;
			mPara.Init();
			

			CUtil.mpCharacterListRef.Add(mPara);
			// Goes through the static instance, so the para is attached to the player dog of
			// whichever manager is registered.
			mpInstance.SetParaDog(mPara);
			Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige9_Wav, 1f, true);
		}
		
		// 波追加
		public ObjSprite addWave(int stg, int posX, int posY, int type, int num = 0, bool vanish = false)
		{
			if(!StageManger.mpInstance.CheckStgObj(stg)) return null;
			for (int i = 0; i < SPRITE_MAX; i++) {
				// Inactive slots are overwritten without Destroy. Waves are later refilled rather
				// than eaten by the predation methods.
				if(mObjSprite[i] == null || !mObjSprite[i].mActive)      // スプライトがなければ
				{
					WaveSprite wave = new WaveSprite();
					wave.Set(stg,num);
					wave.isVanish = vanish;
					wave.mType = ObjectType.Wave;
					mObjSprite[i] = wave;
					mObjSprite[i].SetPos(posX, posY);
					StageManger.mpInstance.AddObj(mObjSprite[i],stg);
					
					mObjSprite[i].mId = i;
					
					
					return mObjSprite[i];
				}
			}
			return null;
		}

		
		/// <summary>
		/// Per frame: free inactive objects and animals, update animals, run the animal, child and
		/// dog pairing checks, update the seed, then count down the sun respawns. Dogs are updated
		/// separately by UpdateSprite.
		/// </summary>
		public void Update()
		{
			// オブジェクト
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				// Inactive objects and animals are freed before updating, so the add methods and
				// scans see released slots.
				if(mObjSprite[i] != null)
				{
					if(!mObjSprite[i].mActive)
					{
						mObjSprite[i].Destroy();
						mObjSprite[i] = null;
					}
				}
			}
			
			// オブジェクトの配列を初期化。
			for (int i = 0; i < SPRITE_MAX; i++) {
					if(mAnmSprite[i] != null)
					{
						if(!mAnmSprite[i].mActive)
						{
							mAnmSprite[i].Destroy();
							mAnmSprite[i] = null;
						}
					}
			}
			
			// 動物キャラの更新
			foreach(AnimalSprite anm in mAnmSprite)
			{
				if(anm != null)
				{
					// Animals deactivated during this pass or by the checks below stay in their
					// slots until the next call releases them.
					anm.Update();
				}
			}
			
			// 子供の確認と動き
			CheckAnimal();
			CheckChild();
			CheckDog();

			if(mSeed != null)
			{
				mSeed.Update();
			}		
			
			// 太陽子の生成処理
			for(int i=0; i<4; i++)
			{
				// A counter counts down each frame and respawns that attribute's sun on a random
				// stage once it reaches zero.
				if(mSunRespawnFrame[i] > 0)
				{
					// 該当属性の太陽が消えていたらマイナスする
					mSunRespawnFrame[i]--;
					
					if(mSunRespawnFrame[i] <= 0)
					{
						mSunRespawnFrame[i] = 0;
						// The sun appears on a random stage from 0 to 63 at the fixed point (400,
						// 0). The slot index doubles as the sun's type and attribute.
						addSun(CUtil.Rand % 64, i, new Vector2(400.0f, 0), i, false);
					}
				}
			}
		}

		public void UpdateSprite()
		{
			for (int i = 0; i < SPRITE_MAX; i++) {
				if(mSprite[i] != null)
				{
					if(!mSprite[i].mActive)
					{
						// The dog is unregistered from its stage before being destroyed.
						StageManger.mpInstance.ChageStgDog(mSprite[i].mStg,-1,mSprite[i]);
						mSprite[i].Destroy();
						mSprite[i] = null;
					}else{
						mSprite[i].Update();
					}
				}
			}
		}
		
		public void Render()
		{
			// Everything added to the list since the last Render is queued as quads.
			mpObject.AddQuads();
			// The unit list is cleared every frame after its quads are queued, so units must be
			// added again each frame.
			mpObject.mpUnits.Clear();
		
		}
		
		// 移動位置のセット
		public void SetTarget(Vector2 tag)
		{
			// Both the player dog and the player animal receive the target when both exist.
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				mSprite[mPlayerId].SetTargetPos(tag.X,tag.Y);
			}
			if(mPlayerAnimId != -1 && mAnmSprite[mPlayerAnimId] != null)
			{
				mAnmSprite[mPlayerAnimId].SetTargetPos(tag.X, tag.Y);
			}
		}
		
		// 顔切り換え
		public void SetFace()
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				// Only the player dog changes face. The player animal is not affected.
				mSprite[mPlayerId].ChageFace();
			}
		}
		public void SetFace2()
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				mSprite[mPlayerId].ChageFace2();
			}
		}
		
		// 移動位置のセット
		public void SetTargetHold(Vector2 tag)
		{
			if(mPlayerId == -1) return;
			if(mSprite[mPlayerId] == null) return;
			mSprite[mPlayerId].SetTargetHold(tag.X,tag.Y);
		}
		
		// オブジェクトの捕食命令
		public bool ObjPredation(BaseSprite spr, bool flg = true)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mObjSprite[i] != null && mObjSprite[i].mActive && !mObjSprite[i].mPause)
				{
					if(mObjSprite[i].mStg == spr.mStg && mObjSprite[i].mId == spr.mId)
					{
						// Each call deals 5 predation damage. Only when HP reaches exactly 0 is
						// the target eaten.
						mObjSprite[i].AddDamagePre(5,1);
						mObjSprite[i].SetVib();
						if(mObjSprite[i].mHp == 0)
						{
							// Waves are never consumed. They refill to full HP and, when flg is
							// set, yield a temporary element as food instead.
							if(mObjSprite[i].mType == ObjectType.Wave)
							{
								mObjSprite[i].mHp = mObjSprite[i].mHpMax;
								if(flg)
								{
									// The element is created only to be handed to BodyManager as
									// food. It is marked inactive and hidden immediately, so the
									// next Update frees its slot.
									ObjSprite obj = addElement(mObjSprite[i].mStg, 0, 5, 0);
									// Reports a successful bite even when no element slot could be
									// found.
									if(obj == null) return true;
									BodyManager.mpInstance.AddFood(obj);
									obj.mActive = false;
									obj.mRender = false;
									obj = null;
								}
							}else{
								mObjSprite[i].mRender = false;
								mObjSprite[i].mActive = false;
								// Held objects are released so they do not stay attached to a
								// removed parent.
								if(mObjSprite[i].mHoldObj1 != null)
								{
									mObjSprite[i].mHoldObj1.isHold = false;
									mObjSprite[i].mHoldObj1 = null;
								}
								if(mObjSprite[i].mHoldObj2 != null)
								{
									mObjSprite[i].mHoldObj2.isHold = false;
									mObjSprite[i].mHoldObj2 = null;
								}
								if(flg)
								{
									// The object passed as food is already inactive, so the next
									// Update destroys it and frees its slot.
									BodyManager.mpInstance.AddFood(mObjSprite[i]);
								}
							}
							return true;
						}
						return false;
					}
				}
			}
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mAnmSprite[i] != null && mAnmSprite[i].mActive && !mAnmSprite[i].mPause)
				{
					if(mAnmSprite[i].mStg == spr.mStg && mAnmSprite[i].mId == spr.mId)
					{
						mAnmSprite[i].AddDamagePre(5,1);
						mAnmSprite[i].SetVib();
						if(mAnmSprite[i].mHp == 0)
						{
							mAnmSprite[i].mRender = false;
							mAnmSprite[i].mActive = false;
							if(flg)
							{
								BodyManager.mpInstance.AddFood(mAnmSprite[i]);
							}
							return true;
						}
						return false;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Hit test at a point: the first active, unpaused sprite on the viewed stage that contains
		/// the point is taken. Objects are checked before animals, and the target is eaten only if
		/// its HP is already 0.
		/// </summary>
		public bool GetPredation(float x, float y)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mObjSprite[i] != null && mObjSprite[i].mActive && !mObjSprite[i].mPause)
				{
					// Only the viewed stage can be hit. A hit returns true even when the target
					// still has HP left.
					if(mObjSprite[i].mStg == StageManger.mpInstance.mViewTargrt && mObjSprite[i].Contain(x,y))
					{
						if(mObjSprite[i].mHp == 0)
						{
							if(mObjSprite[i].mType == ObjectType.Wave)
							{
								mObjSprite[i].mHp = mObjSprite[i].mHpMax;
							}else{
								mObjSprite[i].mRender = false;
								mObjSprite[i].mActive = false;
								BodyManager.mpInstance.AddFood(mObjSprite[i]);
							}
							
						}
						return true;
					}
				}
			}
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mAnmSprite[i] != null && mAnmSprite[i].mActive && !mAnmSprite[i].mPause)
				{
					if(mAnmSprite[i].mStg == StageManger.mpInstance.mViewTargrt && mAnmSprite[i].Contain(x,y))
					{
						if(mAnmSprite[i].mHp == 0)
						{
							mAnmSprite[i].mRender = false;
							mAnmSprite[i].mActive = false;
							BodyManager.mpInstance.AddFood(mAnmSprite[i]);
						
						}
						return true;
					}
				}
			}
			return false;
		}
		
		public ObjSprite GetPredationObj(float x, float y, int ops = 0, int Pow = 0)
		{
			// The first match in slot order wins. Objects come before animals, and active,
			// unpaused and viewed-stage checks apply to both.
			foreach(ObjSprite obj in mObjSprite)
			{
				if(obj != null && obj.mActive && !obj.mPause)
				{
					if(obj.mStg == StageManger.mpInstance.mViewTargrt && obj.mType != ObjectType.Crystal)
					{
						// ops 1 excludes element-type objects and waves. ops 2 excludes elements
						// and objects whose type is the default value. Crystals are always
						// excluded.
						if(ops == 1)
						{
							if(obj.mType == ObjectType.Element) continue;
							if(obj.mType == ObjectType.QuakeElement) continue;
							if(obj.mType == ObjectType.BeamElement) continue;
							if(obj.mType == ObjectType.Wave) continue;
						}else if(ops == 2)
						{
							if(obj.mType == ObjectType.Element) continue;
							if(obj.mType == ObjectType.BeamElement) continue;
							if(obj.mType == ObjectType.QuakeElement) continue;
							// default(ObjectType) is the enum's zero value.
							if(obj.mType == default(ObjectType)) continue;
						}
						
						if(obj.mType == ObjectType.Wood)
						{
							// For wood, held nuts are tested before the trunk, so a fruit over the
							// tree takes priority.
							if(obj.mHoldObj1 != null && obj.mHoldObj1.Contain4(x,y,1.0f))
							{
								return obj.mHoldObj1;
							}
							if(obj.mHoldObj2 != null && obj.mHoldObj2.Contain4(x,y,1.0f))
							{
								return obj.mHoldObj2;
							}
							if(obj.Contain3(x,y,1.0f))
							{
								return obj;
							}
						}else if(obj.mType == ObjectType.Nuts)
						{
							// Nuts get a hit area 1.2 times larger, texture 159 gets 1.5, and the
							// rest get 1.0. Wood trunks use Contain3 instead of Contain4.
							if(obj.Contain4(x,y,1.2f))//実に大きく
							{
								return obj;
							}
						}else if(obj.mTex_Id == 159 && obj.Contain4(x,y,1.5f))//お札さんのとき
						{
							return obj;
						}else{
							if(obj.Contain4(x,y,1.0f))
							{
								return obj;
							}
						}
					}
				}
			}
			foreach(AnimalSprite anm in mAnmSprite)
			{
				if(anm != null && anm.mActive && !anm.mPause)
				{
					// Option 1 also skips suns and unique animals. Other option values let them be
					// picked.
					if(ops == 1 && (anm.mType == ObjectType.Sun || anm.mType == ObjectType.Unique))
					{
						continue;
					}
					if(anm.mStg == StageManger.mpInstance.mViewTargrt && anm.Contain4(x,y,1.0f))
					{
						return anm;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Like GetPredationObj, but option 1 does not skip waves, nuts use the plain 1.0 scale,
		/// and the animal whose mId equals id is skipped.
		/// </summary>
		public ObjSprite GetPredationObjTag(float x, float y, int id, int ops = 0)
		{
			foreach(ObjSprite obj in mObjSprite)
			{
				if(obj != null && obj.mActive && !obj.mPause)
				{
					if(obj.mStg == StageManger.mpInstance.mViewTargrt && obj.mType != ObjectType.Crystal)
					{
						if(ops == 1)
						{
							if(obj.mType == ObjectType.Element) continue;
							if(obj.mType == ObjectType.QuakeElement) continue;
							if(obj.mType == ObjectType.BeamElement) continue;
						}else if(ops == 2)
						{
							if(obj.mType == ObjectType.Element) continue;
							if(obj.mType == ObjectType.BeamElement) continue;
							if(obj.mType == ObjectType.QuakeElement) continue;
							if(obj.mType == default(ObjectType)) continue;
						}
						if(obj.mType == ObjectType.Wood)
						{
							if(obj.mHoldObj1 != null && obj.mHoldObj1.Contain4(x,y,1.0f))
							{
								return obj.mHoldObj1;
							}
							if(obj.mHoldObj2 != null && obj.mHoldObj2.Contain4(x,y,1.0f))
							{
								return obj.mHoldObj2;
							}
							if(obj.Contain3(x,y,1.0f))
							{
								return obj;
							}
						}else{
							if(obj.Contain4(x,y,1.0f))
							{
								return obj;
							}
						}
					}
				}
			}
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				// The animal whose id is passed is excluded, so a sprite cannot pick itself as a
				// target.
				if(mAnmSprite[i] != null && mAnmSprite[i].mId != id && mAnmSprite[i].mActive && !mAnmSprite[i].mPause && mAnmSprite[i].mStg == StageManger.mpInstance.mViewTargrt)
				{
					if(mAnmSprite[i].Contain4(x,y,1.0f))
                    {
                    	return mAnmSprite[i];
                    }
                }
            }
			return null;
		}
		
		/// <summary>
		/// Considers only Nuts-typed objects on the viewed stage and never looks at animals. id is
		/// not used.
		/// </summary>
		public ObjSprite GetPredationObjTag2(float x, float y, int id, int ops = 0)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mObjSprite[i] != null && mObjSprite[i].mActive && !mObjSprite[i].mPause && mObjSprite[i].mStg == StageManger.mpInstance.mViewTargrt && mObjSprite[i].mType != ObjectType.Crystal)
				{
					if(ops == 1)
					{
						if(mObjSprite[i].mType == ObjectType.Element) continue;
						if(mObjSprite[i].mType == ObjectType.QuakeElement) continue;
						if(mObjSprite[i].mType == ObjectType.BeamElement) continue;
					}else if(ops == 2)
					{
						if(mObjSprite[i].mType == ObjectType.Element) continue;
						if(mObjSprite[i].mType == ObjectType.BeamElement) continue;
						if(mObjSprite[i].mType == ObjectType.QuakeElement) continue;
						if(mObjSprite[i].mType == default(ObjectType)) continue;
					}
					if(mObjSprite[i].mType == ObjectType.Nuts)
					{
						if(mObjSprite[i].Contain4(x,y,1.0f))
						{
							return mObjSprite[i];
						}
					}
                }
            }
			return null;
		}
		
		/// <summary>
		/// Objects are matched by texture id, so any object sharing spr's texture counts. Animals
		/// are matched by slot index against spr.mId.
		/// </summary>
		public bool GetPredationObj2(BaseSprite spr,float x, float y)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mObjSprite[i] != null && mObjSprite[i].mActive && !mObjSprite[i].mPause && mObjSprite[i].mStg == StageManger.mpInstance.mViewTargrt && mObjSprite[i].mTex_Id == spr.mTex_Id)
				{
					if(mObjSprite[i].mType == ObjectType.Wood)
					{
						// Wood uses a very wide 100 scale here, compared with 1.2 for nuts, 1.5
						// for texture 159 and 1.1 for other objects.
						if(mObjSprite[i].Contain3(x,y,100f))
						{
                        	return true;
						}
					}else if(mObjSprite[i].mType == ObjectType.Nuts)
					{
						if(mObjSprite[i].Contain4(x,y,1.2f))//実に大きく
						{
							return true;
						}
					}else if(mObjSprite[i].mTex_Id == 159 && mObjSprite[i].Contain4(x,y,1.5f))//お札さんのとき
					{
						return true;
					}else{
						if(mObjSprite[i].Contain4(x,y,1.1f))
						{
                        	return true;
						}
                    }
                }
            }
            for (int i = 0; i < SPRITE_MAX; i++)
            {
                if(mAnmSprite[i] != null && mAnmSprite[i].mActive && !mAnmSprite[i].mPause && mAnmSprite[i].mStg == StageManger.mpInstance.mViewTargrt && i == spr.mId)
                {
                    if(mAnmSprite[i].Contain4(x,y,1.0f))
                    {
                    	return true;
                    }
                }
            }
			return false;
		}
		
		/// <summary>
		/// Checks only the object in slot spr.mId, and only when it is a nut, with a doubled hit
		/// area.
		/// </summary>
		public bool GetPredationObj3(BaseSprite spr,float x, float y)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mObjSprite[i] != null && mObjSprite[i].mActive && !mObjSprite[i].mPause && mObjSprite[i].mStg == StageManger.mpInstance.mViewTargrt && i == spr.mId)
				{
					if(mObjSprite[i].mType == ObjectType.Nuts)
					{
						if(mObjSprite[i].Contain4(x,y,2f))//実に大きく
						{
                        	return true;
						}
					}
                }
			}
			return false;
		}
		
		/// <summary>
		/// Grab test against the object and animal slots whose index equals spr.mId. It uses
		/// Contain2 scales of 20 for wood, 2 for nuts and 1.5 for other objects, and Contain2 with
		/// 1 for animals.
		/// </summary>
		public bool GetCatchObj(BaseSprite spr,float x, float y)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				if(mObjSprite[i] != null && mObjSprite[i].mActive && !mObjSprite[i].mPause && mObjSprite[i].mStg == StageManger.mpInstance.mViewTargrt && i == spr.mId)
				{
					if(mObjSprite[i].mType == ObjectType.Wood)
					{
						if(mObjSprite[i].Contain3(x,y,20f))
						{
                        	return true;
						}
					}else if(mObjSprite[i].mType == ObjectType.Nuts)
					{
						if(mObjSprite[i].Contain2(x,y,2f))//実に大きく
						{
							return true;
						}
					}else{
						if(mObjSprite[i].Contain2(x,y,1.5f))
						{
                        	return true;
						}
                    }
                }
            }
            for (int i = 0; i < SPRITE_MAX; i++)
            {
                if(mAnmSprite[i] != null && mAnmSprite[i].mActive && !mAnmSprite[i].mPause && mAnmSprite[i].mStg == StageManger.mpInstance.mViewTargrt && i == spr.mId)
                {
                    if(mAnmSprite[i].Contain2(x,y,1))
                    {
                    	return true;
                    }
                }
            }
			return false;
		}
		
		// 油栓のキャラ
		public bool GetFriendDog(float x,float y, int id, int fri_p, float range = 20.0f, int type = 0)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				// The player and the sprite's own index are excluded. The first dog in range
				// becomes a friend at strength fri_p.
				if(mSprite[i] != null && mSprite[i].mActive && id != i && mSprite[i].mType != SpriteType.TypeElravo && mSprite[i].mStg == StageManger.mpInstance.mViewTargrt)
				{
					if(mSprite[i].Contain(x,y,range))
					{
						mSprite[i].SetFriend(fri_p);
						if(type != 0)
						{
							// A non-zero type also sets the befriended dog's face mode.
							mSprite[i].SetFaceMode(0, 30);
						}
	                    return true;
	                }
				}
	        }
			return false;
		}
		// キャラ
		public BaseElravo GetPredationDog(float x,float y, int id)
		{
			// Returns the first active, non-friend dog on the viewed stage near the point, other
			// than the one whose mId is id.
			foreach(BaseElravo spr in mSprite)
			{
				if(spr != null && spr.mActive && !spr.isFriend && spr.mId != id && spr.mStg == StageManger.mpInstance.mViewTargrt)
				{
					if(spr.Contain(x,y,100f))
					{
	                    return spr;
					}
				}
			}
			return null;
		}
		public bool GetPredationDog2(float x,float y, int id)
		{
			// id indexes mSprite directly, so it must lie in 0 to 499.
			if(mSprite[id] == null)         return false;
			if(!mSprite[id].mActive)        return false;
			if(  mSprite[id].isFriend)      return false;
			if(mSprite[id].mStg != StageManger.mpInstance.mViewTargrt)        return false;
			if(mSprite[id].Contain(x,y,100f))
			{
                return true;
			}
			return false;
		}
		
		// キャラの捕食命令
		public bool DogPredation(BaseElravo spr)
		{
			// Matched by stage and mId, skipping friend dogs. Each call runs the dog's Predation,
			// and a dog at 0 HP is hidden, deactivated and passed to AddFood2.
			foreach(BaseElravo dog in mSprite)
			{
				if(dog != null && dog.mActive && !dog.isFriend)
				{
					if(dog.mStg == spr.mStg && dog.mId == spr.mId)
					{
						dog.Predation();
						dog.SetVib();
						if(dog.mHp == 0)
						{
							dog.mRender = false;
							dog.mActive = false;
							BodyManager.mpInstance.AddFood2(dog);
							return true;
						}
						return false;
					}
				}
			}
			return false;
		}
		
		// 属性子の確認
		public void CheckElement( )
		{
			// Each active, unpaused element is passed to its own stage's CheckElement, indexed by
			// mStg.
			foreach(ObjSprite ele in mObjSprite)
			{
				if(ele != null && ele.mType == ObjectType.Element && ele.mActive && !ele.mPause)
				{
					StageManger.mpInstance.mStage[ele.mStg].CheckElement(ele);
				}
			}
		}
		
		// 属性子の確認
		public bool CheckWood(float posX, float posY, int stg, int type = 0)
		{
			foreach(ObjSprite spr in mObjSprite)
			{
				if(spr != null && spr.mType == ObjectType.Wood)
				{
					if(spr.mStg == stg && spr.mActive && !spr.mPause)
					{
						// Type 1 considers only texture 113, skips three of its tiles and uses
						// Contain3. Any other type tests all wood with Contain2 at half scale.
						if(type == 1)
						{
							if(spr.mTex_Id == 113)
							{
								if(spr.mCol == 0 && spr.mRow == 0) continue;
								if(spr.mCol == 1 && spr.mRow == 0) continue;
								if(spr.mCol == 2 && spr.mRow == 1) continue;
								
								if(spr.Contain3(posX, posY, 1.0f))
								{
									return true;
								}									
							}
						}else{
							if(spr.Contain2(posX, posY, 0.5f))
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		

		public bool CheckWater(float posX, float posY, int stg)
		{
			for (int i = 0; i < SPRITE_MAX; i++)
			{
				// The first texture-161 nut on the stage that contains the point is consumed by
				// deactivation, so each call removes at most one.
				if(mObjSprite[i] != null && mObjSprite[i].mType == ObjectType.Nuts && mObjSprite[i].mTex_Id == 161)
				{
					if(mObjSprite[i].mStg == stg && mObjSprite[i].mActive && !mObjSprite[i].mPause && mObjSprite[i].Contain2(posX, posY, 1.0f))
					{
						mObjSprite[i].mActive = false;
						return true;
					}
				}
			}
			return false;
		}
		
		// ロデムのステート変更
		public void SetSpriteState(int num, int state)
		{
			// Out-of-range or empty slots are ignored, so callers can pass unchecked ids.
			if(num < 0) return;
			if(num >= SPRITE_MAX) return;
			if(mSprite[num] == null) return;
			mSprite[num].mState = state;
		}
		
		// キャラ取得
		public BaseElravo GetSprite(int num)
		{
			if(num < 0) return null;
			if(num  >= SPRITE_MAX) return null;
			if(mSprite[num] == null) return null;
			return mSprite[num];
		}
		
		// ロデム取得
		public BaseElravo GetElravo()
		{
			if(mPlayerId == -1) return null;
			if(mSprite[mPlayerId] != null)
			{
				return mSprite[mPlayerId];
			}
			return null;
		}
		
		//ロデムのHP取得
		public int GetPlayerHp()
		{
			// The player dog takes precedence. The animal's HP is returned only when there is no
			// dog, and 0 when there is neither.
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				return mSprite[mPlayerId].mHp;
			}
			if(mPlayerAnimId != -1 && mAnmSprite[mPlayerAnimId] != null)
			{
				return mAnmSprite[mPlayerAnimId].mHp;
			}
			return 0;
		}
		
		public void SetElravoMode(int mode)
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				mSprite[mPlayerId].SetBodyMode(mode);
			}
		}
		
		public void SetElravoVomit()
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				mSprite[mPlayerId].Vomit();
			}
		}
		
		public int GetElravoMode()
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				return mSprite[mPlayerId].mMode;
			}
			// -1 means there is no player dog. The player animal's mode is not reported.
			return -1;
		}
		
		// ロデムの自動操縦設定
		public void SetPlayerAuto()
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				// This toggles autopilot on and off.
				if(mSprite[mPlayerId].mUpdater == null)
				{
					mSprite[mPlayerId].mUpdater = new ElravoUpdater(mSprite[mPlayerId]);
				}else{
					mSprite[mPlayerId].mUpdater = null;
				}
			}
		}
		
		
		// ロデムの自動操縦設定
		public void SetPlayerAnmAuto()
		{
			if(mPlayerAnimId != -1 && mAnmSprite[mPlayerAnimId] != null)
			{
				if(mAnmSprite[mPlayerAnimId].mUpdater == null)
				{
					// Same toggle as SetPlayerAuto, using a UniqueUpdater on the player animal.
					mAnmSprite[mPlayerAnimId].mUpdater = new UniqueUpdater(mAnmSprite[mPlayerAnimId]);
				}else{
					mAnmSprite[mPlayerAnimId].mUpdater = null;
				}
			}
		}
		
		public void SeedCheck(Vector2 pos)
		{
			if(mSeed != null)
			{
				// Only a seed on the viewed stage can be touched.
				if(mSeed.mStg != StageManger.mpInstance.mViewTargrt) return;
				if(mSeed.Contain(pos.X, pos.Y))
				{
					// The para is created, and body and UI switched on, before the seed is
					// destroyed. The seed's holder links are cleared first.
					addPara();
					BodyManager.mpInstance.ParaActive(true);
					UIManager.mpInstance.ParaActhive(true);
					mSeed.mHoldOwner = null;
					mSeed.isHold = false;
					mSeed.Destroy();
					mSeed = null;
				}
			}
		}
		
		public void ParaActive()
		{
			mPara.Open();
		}
		public void ParaUpdate(int val)
		{
			// val is applied as damage with a second argument of 10.
			mPara.AddDamage(val, 10);
		}
		
		// キャラ判定
		public Vector2 CheckElementCharacter(ObjElement obj)
		{
			// キャラ
			foreach(BaseElravo spr in mSprite)
			{
				if(spr == null) continue;
				if(spr.mStg == obj.mStg)
				{
					if(obj.Contain2(spr.mPos.X,spr.mPos.Y + 50f,0.5f))
					{
						Vector2 vec;
						vec.X = spr.mAcc.X;
						vec.Y = 1f;
						return vec;
					}
				}
			}
			// キャラ
			foreach(AnimalSprite spr in mAnmSprite)
			{
				if(spr == null) continue;
				// Unique animals and suns are skipped.
				if(spr.mStg == obj.mStg && spr.mType != ObjectType.Unique && spr.mType != ObjectType.Sun)
				{
					if(obj.Contain2(spr.mPos.X + spr.OfsX,spr.mPos.Y + spr.OfsY,0.5f))
					{
						Vector2 vec;
						vec.X = spr.mAcc.X;
						vec.Y = 1f;
						return vec;
					}
				}
			}
			Vector2 vec2;
			vec2.X = 0;
			vec2.Y = -1;
			return vec2;
		}
		
		// ダメージ判定
		public bool CheckDamage(AttackCollision coll)
		{
			// Collision types 1 and 3 target only the player, dog first and animal only when there
			// is no dog. Other types scan dogs and then animals, and the first overlapping sprite
			// ends the scan with true even if an attribute matchup blocked the damage.
			int statemg = 0;
			// Types 1 and 3 hit only the player. Type 3 is doubled when the player's attribute
			// beats the collision's, per CheckElementStr returning 1, and the multiplied value is
			// written back into coll.
			if(coll.mType == 1 || coll.mType== 3)
			{
				if(mPlayerId != -1)
				{
					if(mSprite[mPlayerId] == null)                     return false;
					if(mSprite[mPlayerId].mStg != coll.mStg)           return false;
					if(coll.Contain2(mSprite[mPlayerId].mPos.X,mSprite[mPlayerId].mPos.Y + 50f,0.5f))
					{
						if(coll.mType == 3)//添付型
						{
							// For example, with the player's attribute winning, a damage of 4
							// becomes 8 and stays 8 in coll for any later use.
							statemg = CheckElementStr(mSprite[mPlayerId].mAttr, coll.mAttr);
							if(statemg == 1)
							{
								coll.mDmg *= 2;
							}
						}
						mSprite[mPlayerId].AddDamage(coll.mDmg,0, false);
						// Knockback is three times the damage, pushing away from the collision's
						// X. For example 4 damage pushes by 12.
						if(mSprite[mPlayerId].mPos.X > coll.mPos.X)//ｚキャラのよこ
						{
							mSprite[mPlayerId].AddVecX((float)coll.mDmg * 3f);
						}else{
							mSprite[mPlayerId].AddVecX(-(coll.mDmg * 3.0f));
						}
						return true;
					}
				}else if(mPlayerAnimId != -1)
				{
					if(mAnmSprite[mPlayerAnimId] == null)                     return false;
					// Invulnerability is checked for the player animal only. The player dog has no
					// such check here.
					if(mAnmSprite[mPlayerAnimId].isMuteki) 	return false;
					if(mAnmSprite[mPlayerAnimId].mStg != coll.mStg)           return false;
					if(coll.Contain2(mAnmSprite[mPlayerAnimId].mPos.X,mAnmSprite[mPlayerAnimId].mPos.Y + 50,0.5f))
					{
						if(coll.mType == 3)//添付型
						{
							statemg = CheckElementStr(mAnmSprite[mPlayerAnimId].mAttr, coll.mAttr);
							if(statemg == 1)
							{
								coll.mDmg *= 2;
							}
						}
						mAnmSprite[mPlayerAnimId].AddDamage(coll.mDmg,0);
						if(mAnmSprite[mPlayerAnimId].mPos.X > coll.mPos.X)//ｚキャラのよこ
						{
							mAnmSprite[mPlayerAnimId].AddVecX(coll.mDmg * 3.0f);
						}else{
							mAnmSprite[mPlayerAnimId].AddVecX(-(coll.mDmg * 3.0f));
						}
						return true;
					}
				}
			}else{
				// キャラ
				
				foreach(BaseElravo spr in mSprite)
				{
					if(spr == null) continue;
					if(spr.mStg == coll.mStg)
					{
						if(coll.Contain2(spr.mPos.X,spr.mPos.Y + 50f,0.5f))
						{
							// Attributed attacks damage only dogs whose attribute wins the matchup
							// (result 1). Unattributed type 2 hits have a one in three chance of
							// an extra 10 damage plus a wave hit.
							if(coll.mAttr != -1)
							{
								statemg = CheckElementStr(spr.mAttr, coll.mAttr);
								if(statemg == 1)
								{
									spr.AddDamage(coll.mDmg,0, false);
									if(spr.mHp > 0)
									{
										if(spr.mPos.X > coll.mPos.X)//ｚキャラのよこ
										{
											spr.AddVecX(coll.mDmg * 3.0f);
										}else{
											spr.AddVecX(-(coll.mDmg * 3.0f));
										}
									}
								}
								
							}else{
							spr.AddDamage(coll.mDmg,0, false);
							if(coll.mType == 2 && CUtil.Rand % 3 == 0)
							{
								spr.AddDamage(10,0, false);
								spr.HitWave(0);
							}
								if(spr.mHp > 0)
								{
									if(spr.mPos.X > coll.mPos.X)//ｚキャラのよこ
									{
										spr.AddVecX(coll.mDmg * 3.0f);
									}else{
										spr.AddVecX(-(coll.mDmg * 3.0f));
									}
								}
							}
							return true;
						}
					}
				}
				// キャラ
				foreach(AnimalSprite spr in mAnmSprite)
				{
					if(spr == null) continue;
					// Invulnerable animals are skipped.
					if(spr.isMuteki)  continue;
					if(spr.mStg == coll.mStg)
					{
						if(coll.Contain2(spr.mPos.X + spr.OfsX,spr.mPos.Y + spr.OfsY,0.5f))
						{
							
							if(coll.mAttr != -1)
							{
								// A unique animal hit by an attributed attack ends the whole scan
								// with false, so no later animal is tested.
								if(spr.mType == ObjectType.Unique) return false;
								statemg = CheckElementStr(spr.mAttr, coll.mAttr);
								if(statemg == 1)
								{
									spr.AddDamage(coll.mDmg,0);
									if(spr.mHp > 0)
									{
										if(spr.mPos.X > coll.mPos.X)//ｚキャラのよこ
										{
											spr.AddVecX(coll.mDmg * 3.0f);
										}else{
											spr.AddVecX(-(coll.mDmg * 3.0f));
										}
									}
								}
							}else{
								// While a player animal exists, an unattributed hit damages only
								// that animal. Any other animal it overlaps still ends the scan
								// with true without taking damage.
								if(mPlayerAnimId != -1 && mPlayerAnimId < SPRITE_MAX)
								{
									if(mAnmSprite[mPlayerAnimId] == spr)
									{
										// The player animal with attribute 0 counts a type 2 hit
										// in mPreCount instead of taking damage.
										if(coll.mType == 2 && spr.mAttr == 0)
										{
											spr.mPreCount++;
										}else{
											spr.AddDamage(coll.mDmg,0);
											if(spr.mHp > 0)
											{
												if(spr.mPos.X > coll.mPos.X)//ｚキャラのよこ
												{
													spr.AddVecX(coll.mDmg * 3.0f);
												}else{
													spr.AddVecX(-(coll.mDmg * 3.0f));
												}
											}
										}
									}
								}else{

									spr.AddDamage(coll.mDmg,0);
									if(spr.mHp > 0)
									{
										if(spr.mPos.X > coll.mPos.X)//ｚキャラのよこ
										{
											spr.AddVecX(coll.mDmg * 3.0f);
										}else{
											spr.AddVecX(-(coll.mDmg * 3.0f));
										}
									}									
								}
							}
							return true;
						}
					}
				}
			}
			return false;
		}
		
		// 高速属性判定 (－１が相性なし、０が無効、１が有効
		public int CheckElementStr(int attr1, int attr2)
		{
			// The result codes: 0 for the same attribute, 1 when attr1 wins, 2 when attr2 wins,
			// and -1 for no affinity. Both attributes index AttrParam.attr.
			int stg = -1;
			// The distance between the two mapped attribute values decides the matchup. A distance
			// of 1 or 3 means the two are neighbours on a ring of four, and a distance of 2 means
			// they are opposite, which leaves the result at -1 (no affinity).
			int all = System.Math.Abs(AttrParam.attr[attr1] - AttrParam.attr[attr2]);
			// This compares the raw attributes and not the mapped values. Two different attributes
			// that map to the same value give all == 0, and they still fall through to -1.
			if(attr1 == attr2)//32
			{
				stg = 0;
			}else if(all == 1 || all == 3)
			{
				// This handles the wrap-around pair (mapped 0 and 3), where the larger value wins.
				// For adjacent values the smaller value wins instead. For example mapped 3 against
				// 0 returns 1, and mapped 0 against 1 returns 1.
				if(all == 3)
				{
					if(AttrParam.attr[attr1] > AttrParam.attr[attr2])
					{
						stg = 1;
					}else{
						stg = 2;
					}
				}else{
					// For example mapped 2 against 1 gives a distance of 1, and 2 is not smaller,
					// so the result is 2.
					if(AttrParam.attr[attr1] < AttrParam.attr[attr2])
					{
						stg = 1;
					}else{
						stg = 2;
					}
				}
			}
			return stg;
		}

		// 弱い属性判定
		public int CheckWeakElement(int attr)
		{
			// This scans attributes 0 to 3 and returns the first one that attr beats (result 1),
			// or -1 if it beats none of them.
			for(int i = 0;i < 4; i++)
			{
				// For example if attr beats mapped attributes 1 and 2, 1 is returned because the
				// scan stops at the first win.
				int damage = CheckElementStr(attr, i);
				if(damage == 1)
				{
					return i;
				}
			}
			return -1;
		}
		
		public AnimalSprite CheckCharacter(AnimalSprite obj,int type)
		{
			// Type 0 makes obj target the player on its stage, setting mTagDog for a dog or
			// mTagSpr for an animal, with mState 1. A player on another stage leaves obj
			// unchanged.
			if(type == 0)//対キャラクター
			{
				if(mPlayerId != -1)
				{
					if(mSprite[mPlayerId] == null)                     return obj;
					if(mSprite[mPlayerId].mStg != obj.mStg)            return obj;
					obj.mTagDog = mSprite[mPlayerId];
					obj.mState = 1;
				}else if(mPlayerAnimId != -1)
				{
					if(mAnmSprite[mPlayerAnimId] == null)                    return obj;
					if(mAnmSprite[mPlayerAnimId].mStg != obj.mStg)           return obj;
					obj.mTagSpr = mAnmSprite[mPlayerAnimId];
					obj.mState = 1;
				}
			// otherなキャラクター
			}else{
				// アニマル
				foreach(AnimalSprite spr in mAnmSprite)
				{
					if(spr == null) continue;
					if(spr.mStg != obj.mStg) continue;
					if(spr.mAttr == obj.mAttr) continue;
					if(spr.mType == ObjectType.Unique) continue;
					// The first animal of another attribute for which ElementCheck returns 2
					// becomes obj's target with state 5. Unique animals are never picked.
					int stg = spr.ElementCheck(obj.mAttr);
					if( stg == 2)
					{
						obj.mTagSpr = spr;
						obj.mState = 5;//食料 
						return obj;
					}
				}
			}
			return obj;
		}
		
		public BaseElravo CheckCharacterDog(BaseElravo obj,int type = 0)
		{
			if(type == 0)//対キャラクター
			{
				// Only type 0 does anything. The player never targets itself, and a player on
				// another stage is ignored.
				if(mPlayerId == -1) return obj;//一応クリアさせる
				if(obj.mId == mPlayerId) return obj;
				if(mSprite[mPlayerId] == null)                     return obj;
				if(mSprite[mPlayerId].mStg != obj.mStg)            return obj;
				obj.mTagDog = mSprite[mPlayerId];
				obj.mState = 1;
			}
			return obj;
		}
		
		// 子供の動き
		public void CheckAnimal()
		{
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] != null && mAnmSprite[i].mActive && !mAnmSprite[i].mPause)
				{
					// Unique animals and suns are not passed to the stage's animal check.
					if(mAnmSprite[i].mType != ObjectType.Unique && mAnmSprite[i].mType != ObjectType.Sun)
					{
						StageManger.mpInstance.mStage[mAnmSprite[i].mStg].CheckAnimal(mAnmSprite[i]);
					}
				}
			}
		}
		// 子供の動き
		public void CheckChild()
		{
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mAnmSprite[i] != null && mAnmSprite[i].mActive && !mAnmSprite[i].mPause)
				{
					int ops1 = mAnmSprite[i].mOpsionType;
					// -1 marks an animal that is not a child. Only option types 0 to 6 take part
					// in pairing.
					if(ops1 != -1 && ops1 < 7)
					{
						float x = mAnmSprite[i].mPos.X + mAnmSprite[i].OfsX;
						float y = mAnmSprite[i].mPos.Y + mAnmSprite[i].OfsY;
						// j starts at i, and i == j is skipped, so each pair is tested only once,
						// with the lower index as i.
						for (int j = i; j < SPRITE_MAX; j++) 
						{
							if(i == j) continue;
							if(mAnmSprite[j] != null && mAnmSprite[j].mActive && !mAnmSprite[j].mPause)
							{
								int ops2 = mAnmSprite[j].mOpsionType;
								if(ops2 != -1 && ops2 < 7 )
								{
									if(mAnmSprite[i].mId != mAnmSprite[j].mId )
									{
										if(mAnmSprite[i].mStg == mAnmSprite[j].mStg)
										{
											// Only equal option types or the 2/3 pair interact.
											// The 2/3 pair has a 1 in 50 chance each frame to
											// spawn a type-0 child and keep both parents.
											if((ops1 == 2 && ops2 == 3) || (ops1 == 3 && ops2 == 2) || ops1 == ops2)
											{
												if(mAnmSprite[j].Contain2(x,y,10f))
												{
													if(StageManger.mpInstance.CheckStgObj(mAnmSprite[i].mStg))
													{
														if(ops1 == 2)
														{
															if(ops2 == 3)
															{
																// The 2 and 3 pair never consumes either parent. It
																// only spawns a type-0 child about once in 50 frames
																// of contact.
																if(CUtil.Rand % 50 == 0)
																{
																	addChildSprite( mAnmSprite[i].mStg, mAnmSprite[i].mAttr, mAnmSprite[i].mPos, 0);
																}
															}else{
																// Two type-2 children are handled here. For example
																// a merge creates a type-4 child.
																if(CUtil.Rand % 2 == 0)
																{
																	// If no free animal slot exists, both sprites stay
																	// alive and the scan moves to the next j. Otherwise,
																	// on a 50% roll, both merge into one child of type
																	// ops1 + 2; on the other 50% the partner is simply
																	// consumed.
																	if(!addChildSprite( mAnmSprite[i].mStg, mAnmSprite[i].mAttr, mAnmSprite[i].mPos, ops1 + 2 ))                                      	continue;
																	mAnmSprite[j].mActive = false;
																	mAnmSprite[i].mActive = false;
																	// After a merge or a consumption, the inner loop
																	// stops. The outer loop goes on, and deactivated
																	// animals are skipped from then on.
																	break;
																}else{
																	mAnmSprite[j].mActive = false;
																	break;
																}
															}
														}else if(ops1 == 3)
														{
															if(ops2 == 2)
															{
																if(CUtil.Rand % 50 == 0)
																{
																	addChildSprite( mAnmSprite[i].mStg, mAnmSprite[i].mAttr, mAnmSprite[i].mPos, 0);
																}
															}
														}else
														{
															
															if(CUtil.Rand % 2 == 0)
															{
																// Equal types other than 2 merge into a child one
																// type higher. Together with the < 7 limit above,
																// this caps the chain.
																if(!addChildSprite( mAnmSprite[i].mStg, mAnmSprite[i].mAttr, mAnmSprite[i].mPos, ops1 + 1 ))                                      	continue;
																mAnmSprite[j].mActive = false;
																mAnmSprite[i].mActive = false;
																break;
															}else{
																mAnmSprite[j].mActive = false;
																break;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// キャラの動き
		public void CheckDog()
		{
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				// The player dog never merges.
				if(mSprite[i] != null && mSprite[i].mType != SpriteType.TypeElravo && mSprite[i].mActive)
				{
					float x = mSprite[i].mPos.X;
					float y = mSprite[i].mPos.Y;

					// j starts at i and skips itself, so each pair is checked once. When the dog
					// types match, the survivor's base HP doubles (for example 10 to 20), it is
					// fully healed, and the partner is deactivated so UpdateSprite removes it.
					for (int j = i; j < SPRITE_MAX; j++) 
					{
						if(i == j) continue;
						if(mSprite[j] != null && mSprite[j].mType != SpriteType.TypeElravo && mSprite[j].mActive && 
							mSprite[j].mStg == mSprite[i].mStg && mSprite[j].mDogType == mSprite[i].mDogType)
						{
							if(mSprite[j].Contain(x,y,100f))
							{
								mSprite[i].mHpBase *= 2;
								mSprite[i].mHp = mSprite[i].mHpBase;
								mSprite[j].mActive = false;
								mSprite[j].mRender = false;
								// Writes a line to the console each time two dogs merge.
								System.Console.WriteLine("Dog Union");
								
								break;
							}
						}
					}
				}
			}
		}
		
		// キャラと自分の方角を求める
		public int SearchStgVec(int stg, int t_stg)
		{
			// 同じステージに居ることが判明
			if(t_stg == stg) return 0;
			
			// そ以外のステージに居る場合
			int x = 0,y = 0;
			
			// Stages form a grid eight columns wide, so the column is the id modulo 8 and the row
			// is the id divided by 8. For example stg 10 and t_stg 27 give x = 3 - 2 = 1 and y = 3
			// - 1 = 2.
			x = t_stg % 8 - stg % 8;
			// Continuing the example: x 1 and y 2, and |1| is not greater than |2|, so with x not
			// negative the result is 2.
			y = t_stg / 8 - stg / 8;
			
			bool wstg = x < 0;
			bool hstg = y < 0;
			if(x == 0)// 北か南
			{
				if(hstg)   return 1;//北
				else       return 3;//南
			}else if(y == 0)  // 東か西
			{
				if(wstg)   return 4;//西
				else       return 2;//東
			}else{
				// When the horizontal gap is larger, this returns north or south, and when the
				// vertical gap is larger it returns east or west. Callers that depend on the
				// direction codes get exactly this mapping.
				if(System.Math.Abs(x) > System.Math.Abs(y)) // 横方向がより近いとき
				{
					if(hstg)   return 1;//北
					else       return 3;//南
				}else{                                 // 縦方向がより近いとき
					if(wstg)   return 4;//西
					else       return 2;//東
				}
			}
		}
		
		// 子供の検索
		public int SearchChild(int stg, int type)
		{
			// Returns the direction to the first unpaused animal with that option type, active or
			// not, or -1 when there is none. SearchStgVec never returns -1, so the two cannot be
			// confused.
			int stg_id = -1;
			foreach(AnimalSprite spr in mAnmSprite)
			{
				if(spr != null && !spr.mPause)
				{
					if(spr.mOpsionType != -1 && spr.mOpsionType == type)
					{
						stg_id = spr.mStg;
						return SearchStgVec(stg,stg_id);//一種類皆来い
					}
				}
			}
			return -1;//なし
		}
		
		public bool SearchGoddes()
		{
			foreach(AnimalSprite spr in mAnmSprite)
			{
				if(spr != null )
				{
					// Returns false as soon as an active texture-0 animal exists, such as one
					// placed by addGoddess.
					if(spr.mTex_Id == 0 && spr.mActive)
					{
						return false;
					}
				}
			}
			return true;//全滅
		}
		
		public bool SearchEvil()
		{
			foreach(AnimalSprite spr in mAnmSprite)
			{
				if(spr != null )
				{
					// Texture 172 is the one addCharacterSprite gives OwnerSprite. Only active
					// ones count.
					if(spr.mTex_Id == 172 && spr.mActive)
					{
						return false;
					}
				}
			}
			return true;//全滅
		}
		
		
		// ロデムの検索
		public int SearchPlayer(int stg)
		{
			int stg_id = -1;
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				stg_id = mSprite[mPlayerId].mStg;
			}
			// The player animal overrides the dog when both exist. With neither, stage -1 is used.
			// For example from stg 10 that gives x = -1 - 2 = -3 and y = 0 - 1 = -1, so the result
			// is 1.
			if(mPlayerAnimId != -1 && mAnmSprite[mPlayerAnimId] != null)
			{
				stg_id = mAnmSprite[mPlayerAnimId].mStg;
			}
			return SearchStgVec(stg,stg_id);//一種類皆来い
		}
		// 特異属性アニマルの検索
		public int SearchWeakAnimal(int stg, int attr)
		{
			int stg_id = -1;
			foreach(AnimalSprite anm in mAnmSprite)
			{
				if(anm != null && !anm.mPause)
				{
					// Picks the first unpaused animal whose attribute differs from attr and whose
					// ElementCheck against attr returns 2, and returns the direction to it.
					if(anm.mAttr != attr && anm.ElementCheck(attr) == 2)
					{
						stg_id = anm.mStg;
						return SearchStgVec(stg,stg_id);
					}
				}
			}
			return -1;//なし
		}
		
		// ゆめお探索
		public bool SearchMoney(int stg)
		{
			//お金オブジェクト探索
			foreach(ObjSprite obj in mObjSprite)
			{
				if(obj != null)
				{
					// Matches only tile 0,0 of texture 133, typed Nuts, on the given stage. The
					// first grounded one is marked with zero HP and ends the search.
					if(obj.mType == ObjectType.Nuts && obj.mTex_Id == 133 && obj.mCol == 0 && obj.mRow == 0 && obj.mStg == stg && obj.mActive  && !obj.mPause )
					{
						if(obj.mGround)
						{
							// Only money on the ground is taken, and it is marked by zeroing its
							// HP.
							obj.mHp = 0;
							return true;//発見
						}
					}
				}
			}
			return false;
		}
		// クローン変化
		public bool CloneItem(int stg)
		{
			//お金オブジェクト探索
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					if(mObjSprite[i].mType == ObjectType.Nuts)
					{
						// The same money tile that SearchMoney looks for is never cloned.
						if(mObjSprite[i].mTex_Id == 133 && mObjSprite[i].mCol == 0 && mObjSprite[i].mRow == 0)
						{
							continue;
						}
						if(mObjSprite[i].mStg == stg && mObjSprite[i].mActive && !mObjSprite[i].mPause)
						{
							NutsObj nut = (NutsObj)mObjSprite[i];
							// Only nut types 101 and above clone, spawning one copy within ±20 px
							// per call.
							if(nut.mNutsType >= 101)
							{
								// The clone goes through addNutsSprite, so NutsList decides its
								// texture. For example Rand % 40 of 5 places it 15 to the left.
								addNutsSprite(nut.mNutsType,nut.mStg, nut.mTex_Id, nut.mCol, nut.mRow,(int)nut.mPos.X + (CUtil.Rand % 40) - 20, (int)nut.mPos.Y + (CUtil.Rand % 40) - 20,0);
								return true;//発見
							}
						}
					}
				}
			}
			return false;
		}
		
		// 人間攻撃
		public void AttackCharacter(AnimalSprite obj,int dmg)
		{
			// Only the player dog is hit. A player animal is left untouched.
			if(mPlayerId == -1) return;
			if(mSprite[mPlayerId] == null) return;
			// HP is clamped at 0 after the hit, and each hit also sets upward motion.
			mSprite[mPlayerId].mHp -= dmg;
			mSprite[mPlayerId].mAcc.Y = -2;
			if(mSprite[mPlayerId].mHp <= 0)
			{
                mSprite[mPlayerId].mHp = 0;
			}
		}
		
		public void AddLoadingSprite()
		{
			mLoadingSpr = new BaseSprite();
			mLoadingSpr.pSprite        = Pyg_Graphics.SpriteMgr.GetTileSprite("nowloading.png");
			mLoadingSpr.mRange[0] 	   = mLoadingSpr.pSprite.GetTileWidth(0);
			mLoadingSpr.mRange[1]      = mLoadingSpr.pSprite.GetTileHeight(0);
			mLoadingSpr.Zdepth         = 0.2f;
			mLoadingSpr.mRender        = true;
			// The loading sprite is placed at the fixed point (480, 272).
			mLoadingSpr.mPos.X         = 480f;	   // 座標Ｘ
			mLoadingSpr.mPos.Y         = 272f;	   

		}
		
		public void UpdateLoading()
		{
			mLoadingSpr.Update();
		}

		/// <summary>
		/// Counts occupied object slots, including inactive objects that Update has not yet
		/// released.
		/// </summary>
		public int ObjSpriteNum()
		{
			int cnt = 0;
			for (int i = 0; i < SPRITE_MAX; i++) 
			{
				if(mObjSprite[i] != null)
				{
					cnt++;
				}
			}
			return cnt;
		}
		
		//捕食ログ追加
		public void AddPre(BaseSprite spr)
		{
			// Until the log is full, each entry fills the next pre-allocated FoodSprite. Once 100
			// entries are stored, the oldest is destroyed and everything shifts down one, so the
			// log always keeps the latest 100 in order.
			if(mPreLogCnt < PRE_LOG_MAX)
			{
				// Only the texture id, unique scale, column and row are copied. LoadPreLog loads
				// the sprite from these later.
				mPredLog[mPreLogCnt].mTex_Id = spr.mTex_Id;
				mPredLog[mPreLogCnt].mUniScale = spr.mUniScale;
				mPredLog[mPreLogCnt].mCol = spr.mCol;
				mPredLog[mPreLogCnt].mRow = spr.mRow;
				mPreLogCnt++;
			}else{
				// For example with 100 entries, entry 0 is destroyed, entries 1 to 99 move down to
				// 0 to 98, and the new entry becomes entry 99.
				mPredLog[0].Destroy();
				for (int i = 0; i < (PRE_LOG_MAX - 1); i++)
				{
					mPredLog[i] = mPredLog[i + 1];
				}
				// The hard-coded index 99 equals PRE_LOG_MAX - 1. It must change together with
				// PRE_LOG_MAX and the mPredLog array size.
				mPredLog[99] = new FoodSprite();
				mPredLog[99].Zdepth = 0.1f;
				mPredLog[99].mTex_Id = spr.mTex_Id;
				mPredLog[99].mUniScale = spr.mUniScale;
				mPredLog[99].mCol = spr.mCol;
				mPredLog[99].mRow = spr.mRow;
			}
		}
		//捕食ログ追加キャラ
		public void AddPre2(BaseElravo dog)
		{
			if(mPreLogCnt < PRE_LOG_MAX)
			{
				// This only sets the entry's mDogType, so the slot keeps any texture fields
				// already assigned to that FoodSprite.
				mPredLog[mPreLogCnt].mDogType = dog.mDogType;
				mPreLogCnt++;
			}else{
				mPredLog[0].Destroy();
				for (int i = 0; i < (PRE_LOG_MAX - 1); i++)
				{
					mPredLog[i] = mPredLog[i + 1];
				}
				mPredLog[99] = new FoodSprite();
				mPredLog[99].Zdepth = 0.1f;
				mPredLog[99].mDogType = dog.mDogType;

			}
		}
		
		
		public void LoadPreLog()		
		{
			for (int i = 0; i < mPreLogCnt; i++)
			{
				// Only the mPreLogCnt filled entries are loaded and placed.
				mPredLog[i].LoadSprite();
				// The ending grid is laid out four to a row around the centre at mStgWidth:
				// offsets -150, -50, +50, +150. Rows are PRE_LOG_MAX (100) pixels apart, so entry
				// 9 lands at X = width - 50, Y = 200 + 2*100 = 400.
				switch(i % 4)
				{
				case 0: mPredLog[i].mPos.X = ElravoApp.mpInstance.mStgWidth - 150;  break;
				case 1: mPredLog[i].mPos.X = ElravoApp.mpInstance.mStgWidth - 50;break;
				case 2: mPredLog[i].mPos.X = ElravoApp.mpInstance.mStgWidth + 50;     break;
				case 3: mPredLog[i].mPos.X = ElravoApp.mpInstance.mStgWidth + 150; break;
				}
				mPredLog[i].mPos.Y = 200 + (i / 4) * PRE_LOG_MAX;
			}
		}
		
		public void UpdatePreLog()
		{
			for (int i = 0; i < mPreLogCnt; i++)
			{
				// Every entry takes the same vertical offset, so changing mEndingOfsY moves the
				// whole grid together.
				mPredLog[i].OfsY   = mEndingOfsY;
		        mPredLog[i].UpdateLog();
		    }
		}
		
		// 経験値セット
		public void SetExp(int exp)
		{
			if(mPlayerId != -1 && mSprite[mPlayerId] != null)
			{
				// The value overwrites mExp rather than adding to it, and only the player dog
				// receives it.
				mSprite[mPlayerId].mExp = exp;
			}
		}
		
		public void SetSurprise()
		{
			// Active animals are surprised first and active dogs second. Empty and inactive slots
			// are skipped.
			foreach(AnimalSprite spr in mAnmSprite)
			{
				if(spr == null) continue;
				if(!spr.mActive) continue;
				spr.SetSurprise();
			}
			foreach(BaseElravo spr in mSprite)
			{
				if(spr == null) continue;
				if(!spr.mActive) continue;
				spr.SetSurprise();
			}
		}
	}
	
}
