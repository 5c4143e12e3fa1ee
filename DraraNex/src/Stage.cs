/*
 * Keeps one stage's object sprites, animal sprites and BaseElravo characters in three lists and
 * runs the rules that act between them. SetObj fills the stage from a pattern by asking
 * SpriteManager for sprites. Update moves objects and drives wind while mEnv is 10. SetDepth
 * orders the sprites into depth bands. The predation, catch and check methods find a sprite by id
 * or by point, then damage it, merge it or hand it to BodyManager as food. Consumed object and
 * animal slots are set to null rather than removed, so most loops skip nulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core;

using PSM_Pygmy_Lib;

namespace DraraNex {
public class Stage
{
	/// <summary>
	/// Stage index set by setId. SetObj compares it with fixed stage ids, and AddEnv compares it
	/// with the view target.
	/// </summary>
	private int mId;

	/// <summary>
	/// Environment level, kept in 0..10 by AddEnv. At 10, Update applies wind, and EnvWind picks
	/// the wind strength from it.
	/// </summary>
	public int mEnv;

	/// <summary>
	/// Set by AddDog and cleared on each Update, so it is true only between an AddDog call and the
	/// next Update.
	/// </summary>
	public bool mInAnimal;

	public List<ObjParam> mpObjData =  new List<ObjParam>();
	/// <summary>
	/// May hold null slots left by the predation methods, so code that indexes it must test for
	/// null.
	/// </summary>
	public List<ObjSprite> mpObj = new List<ObjSprite>();
	/// <summary>
	/// Dogs are removed from this list, never nulled. DogPredation only hides a dog; it stays in
	/// the list.
	/// </summary>
	public List<BaseElravo> mpDog = new List<BaseElravo>();
	public List<AnimalSprite> mpAnm = new List<AnimalSprite>();

	public int[] mParaNo = new int[2];
	public bool[] isObjUsed = new bool[7];

	public int mWait;


	/// <summary>
	/// Object number from the last SetObj. It indexes StgObjList.mStgTexId, and the value 12 places
	/// waves instead of wood.
	/// </summary>
	public int mObjNo;

	public int mWindFrame;
	/// <summary>
	/// Counts frames while mEnv is 10. Every 61st frame, Update rolls a 1-in-100 chance to end the
	/// wind.
	/// </summary>
	public int mWindWaitFrame;
	/// <summary>
	/// Current horizontal push that EnvWind adds to sprites. It grows by mWindAddPow each call and
	/// falls back to 0 once past the limit.
	/// </summary>
	public float mWindPow;
	public float mWindAddPow;

	public float mScale = 1.0f;
	
	public Stage()
	{
	}

	public void Destroy()
	{
		// Nulls the object and animal entries, then clears and drops mpObjData, mpObj and mpAnm.
		// mpDog is left as it is. After this, any method that touches those three lists throws
		// NullReferenceException.
		int i;		
		for(i = 0 ; i < mpObj.Count ; i++){
			mpObj[i] = null;
		}
		
		for(i = 0 ; i < mpAnm.Count ; i++){
			mpAnm[i] = null;
		}
		
		mpObjData.Clear();
		mpObjData = null;
		mpObj.Clear();
		mpObj = null;
		mpAnm.Clear();
		mpAnm = null;
	}

	public void setId(int id)
	{
		mId = id;
	}
	
	/// <summary>
	/// A null param does nothing. Objects are placed from the pattern's slot table, and an item may
	/// then replace one of them.
	/// </summary>
	public void SetObj(StgParam param)
	{
		if(param == null){
			return;
		}
		
		mObjNo = param.ObjNo;
		
		int i;
		int posX;
		int posY;	
		int objNum;
		int rand = 100;

		posX = ElravoApp.mpInstance.mStgWidth;
				
		// Slot count of the pattern. The stage and texture checks below can force it down to 1.
		objNum = StgPtnList.mStgPtn[ param.PtnNo ].mObjNum;

		int id;

		id = StgObjList.mStgTexId[mObjNo];
		if(mId == 39){
			objNum = 1;
		}

		if(mId == 55 || mId == 54 || mId == 62){
			objNum = 1;
		}

		if(id == 113){
			objNum = 1;
		}


		// The first slot is always placed, because Rand % 100 is always below 100. After one
		// placement, rand drops to 60, so each later slot is placed only when the roll is below
		// 60.
		for(i = 0 ; i < objNum ; i++){
			if((( CUtil.Rand % 100)) < rand){
				ObjTex rt = CharaParam.mParams[id].GetRand();

				// Slot column steps 80 px right of the stage width and row steps 10 px down from
				// 350. For example, a width of 960 and slot {2,3} give x 1120, y 380.
				posX = ElravoApp.mpInstance.mStgWidth + StgPtnList.mStgPtn[ param.PtnNo ].mObjPos[i][0] * 80;
				posY = 350 + StgPtnList.mStgPtn[ param.PtnNo ].mObjPos[i][1] * 10;
				
				if( mObjNo == 12){
					SpriteManager.mpInstance.addWave( mId, posX, posY, 0, i,false );
				}else if(id == 113){
					// For texture 113, the cell pair is fixed per stage id. On any other stage
					// nothing is placed for the slot, yet rand still drops to 60.
					if(mId == 7){
						SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  1, 0, posX, posY, i,0,i );
					}else if(mId == 39){
						SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  2, 1, posX, posY, i,0,i );
					}else if(mId == 56){
						SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  0, 0, posX, posY, i,0,i );
					}else if(mId == 54){
						SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  2, 0, posX, posY, i,0,i );
					}else if(mId == 55){
						SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  0, 1, posX, posY, i,0,i );
					}else if(mId == 62){
						SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  1, 1, posX, posY, i,0,i );
					}
				}else{
					SpriteManager.mpInstance.addWoodSprite( mObjNo, mId, id,  rt.cr[0], rt.cr[1], posX, posY, i,0,i );
				}
				if(rand == 100){
					rand = 60;
				}
			}
		}
		
		if(param.ItmNo != -1){
			// Picks a random slot for the item. If that slot was skipped by the roll above, no
			// object matches and the item is simply added.
			int num =  CUtil.Rand % objNum;

			// Removes at most one object whose mWoodNo equals the slot. The break is needed
			// because the list changes during foreach, and continuing would throw
			// InvalidOperationException.
			foreach(var obj in mpObj){
				if( obj != null && obj.mWoodNo == num ){
					obj.Destroy();
					mpObj.Remove(obj);
					break;
				}
			}

			id = StgObjList.mStgTexId[param.ItmNo];

			posX = ElravoApp.mpInstance.mStgWidth + StgPtnList.mStgPtn[ param.PtnNo ].mObjPos[num][0] * 80;
			posY = 350 + StgPtnList.mStgPtn[ param.PtnNo ].mObjPos[num][1] * 10;
			
			// Items 14 to 18 get fixed or random cells. Any other ItmNo places nothing, though the
			// slot object may already be gone.
			switch( param.ItmNo){
			case 17:{
				ObjTex rt = CharaParam.mParams[id].GetRand();
				SpriteManager.mpInstance.addWoodSprite( param.ItmNo, mId, id,  rt.cr[0],rt.cr[1] ,posX, posY ,0,0,-1);
			}break;
			case 14:
				SpriteManager.mpInstance.addWoodSprite( param.ItmNo, mId, id,  0, 0, posX, posY ,0,0,-1);
				break;
			case 15:
				SpriteManager.mpInstance.addWoodSprite( param.ItmNo, mId, id,  1, 0, posX, posY ,0,0,-1);
				break;
			case 16:
				SpriteManager.mpInstance.addWoodSprite( param.ItmNo, mId, id,  0, 1, posX, posY ,0,0,-1);
				break;
			case 18:
				SpriteManager.mpInstance.addWoodSprite( param.ItmNo, mId, id,  3, 4, posX, posY ,0,0,-1);
				break;
			default:
				break;
			}
		}
	}

	public void Update()
	{
		// Count is captured first. If an object's Update adds or removes list entries, the loop
		// stops for this frame instead of indexing a shifted list.
		for(int i = 0, count = mpObj.Count ; i < count ; i++){
			if(count != mpObj.Count){
				break;
			}
			if(mpObj[i] != null){
				mpObj[i].Update();
			}
		}
		mInAnimal = false;

		// Wind runs only at level 10. A successful 1-in-100 roll resets mEnv to 0, which stops it.
		if(mEnv == 10){
			EnvWind();
			mWindWaitFrame++;
			if(mWindWaitFrame > 60){
				mWindWaitFrame = 0;
				if(CUtil.Rand%100 == 0){
					mEnv = 0;
				}
			}
		}
	}

	public void Render()
	{
	}

	public void AddObj(ObjSprite obj)
	{
		mpObj.Add(obj);
	}

	public void RemoveObj(ObjSprite obj)
	{
		mpObj.Remove(obj);
	}

	public void AddAnimal(AnimalSprite obj)
	{
		mpAnm.Add(obj);
	}

	public void RemoveAnimal(AnimalSprite obj)
	{
		mpAnm.Remove(obj);
	}

	public void AddDog(BaseElravo dog)
	{
		mpDog.Add(dog);
		mInAnimal = true;
	}

	public void RemoveDog(BaseElravo dog)
	{
		mpDog.Remove(dog);
	}

	public void SetOfs(int x)
	{
		// Applies the same horizontal shake offset to every non-null object.
		for(int i = 0 ; i < mpObj.Count ; i++){			
			if(mpObj[i] != null){
				mpObj[i].QuakeOfsX = x;
			}
		}
	}
	/// <summary>
	/// Clamps the level to 0..10. Any call that leaves it at 10 plays the wind sound, but only when
	/// this stage is the view target. For example, 8 plus 3 gives 10 and plays the sound.
	/// </summary>
	public void AddEnv(int num)
	{
		mEnv += num;
		if(mEnv >= 10){
			mEnv = 10;
			if(mId == StageManger.mpInstance.mViewTargrt){
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kaze1,1.0f,true);
			}
		}
		if(mEnv < 0){
			mEnv = 0;
		}
	}
	public void SetDepth()
	{
		int posY = 350;
		// Sorts by Y, with null slots after all sprites and equal to each other. Y values are
		// truncated to int before they are compared.
		mpObj.Sort((ObjSprite a,ObjSprite b)=>{
			if(a == null || b == null){
				return (a == null ? 1 : 0) - (b == null ? 1 : 0);
			}
			return (int)a.mPos.Y - (int)b.mPos.Y;
		});

		// Objects below y 350 get depths falling from 0.39, and those at or above it get depths
		// rising from 0.5. Held objects keep the depth they had. For example, index 3 at Y 400
		// gets 0.3897.
		for(int i = 0 ; i < mpObj.Count ; i++){
			if(mpObj[i] != null && !mpObj[i].isHold){
				if(mpObj[i].mPos.Y > posY){
					mpObj[i].Zdepth = 0.39f - 0.0001f * (float)i;
				}else{
					mpObj[i].Zdepth = 0.5f + 0.0001f * (float)i;
				}
			}
		}
		// Dogs sit between the two object bands: TypeElravo at 0.4, others from 0.41 upward, then
		// animals from 0.42. Up to 99 sprites in one band stay below the next band's start.
		for(int i = 0 ; i < mpDog.Count ; i++){
			if(mpDog[i].mType == SpriteType.TypeElravo){
				mpDog[i].SetZdepth(0.4f);
			}else{
				mpDog[i].SetZdepth(0.41f + 0.0001f * (float)i);
			}
		}
		
		for(int i = 0 ; i < mpAnm.Count ; i++){
			if(mpAnm[i] != null){
				mpAnm[i].Zdepth = 0.42f + 0.0001f * (float)i;
			}
		}
	}
	/// <summary>
	/// Sets mHp to 0 on up to num sprites, in priority order: vanishable nuts, vanishable wood, any
	/// vanishable object, then animals other than Unique and Sun. A num of 0 or less does nothing.
	/// </summary>
	public void Reduce(int num)
	{
		for(int i = 0 ; i < mpObj.Count ; i++){
			if(num <= 0){
				break;
			}
			if(mpObj[i] != null && mpObj[i].isVanish){
				if(mpObj[i].mType == ObjectType.Nuts ){
					mpObj[i].mHp = 0;
					num--;
				}
			}
		}

		for(int i = 0 ; i < mpObj.Count ; i++){
			if(num <= 0){
				break;
			}
			if(mpObj[i] != null && mpObj[i].isVanish){
				if(mpObj[i].mType == ObjectType.Wood) {
					mpObj[i].mHp = 0;
					num--;
				}
			}
		}

		// This pass takes vanishable objects in list order without checking mHp, so objects zeroed
		// above are counted again.
		for(int i = 0 ; i < mpObj.Count ; i++){
			if(num <= 0){
				break;
			}
			if(mpObj[i] != null && mpObj[i].isVanish){
					mpObj[i].mHp = 0;
					num--;
			}
		}

		for(int i = 0 ; i < mpAnm.Count ; i++){
			if(num <= 0){
				return;
			}
			if(mpAnm[i] != null && mpAnm[i].mType != ObjectType.Unique ){
				if(mpAnm[i].mType != ObjectType.Sun ){
					mpAnm[i].mHp = 0;
					num--;
				}
			}
		}
	}

	public void FriendlySet(int val)
	{
		for(int i = 0 ; i < mpDog.Count ; i++){
			// TypeElravo characters are skipped; every other dog gets the friendliness value.
			if(mpDog[i].mType != SpriteType.TypeElravo ){
				mpDog[i].SetFriend(val);
			}
		}
	}

	public void EnvWind()
	{
		float maxPow = 0;
		bool flg = false;
		
		// Level 5 gives limit 0, below 5 gives -2 with a falling push, 6 to 8 gives 2, and higher
		// levels give 4.
		if(mEnv == 5){
			maxPow = 0;
		}else if(mEnv < 5){
			maxPow = -2;
			flg = true;
		}else if(mEnv < 9){
			maxPow = 2;
		}else{
			maxPow = 4;
		}

		if(!flg){
			mWindAddPow += 0.1f;
		}else{
			mWindAddPow -= 0.1f;
		}

		// The push accelerates by 0.1 each call until it passes the limit, then both values reset,
		// making repeated gusts. At limit 4 the push runs 0.1, 0.3, 0.6 … 3.6, and on the ninth
		// call reaches 4.5 and resets. At level 5 it resets on every call, so the push applied is
		// 0.
		mWindPow += mWindAddPow;
		if(!flg){
			if(mWindPow > maxPow){
				mWindPow = 0.0f;
				mWindAddPow = 0.0f;
			}
		}else{
			if(mWindPow < maxPow){
				mWindPow = 0.0f;
				mWindAddPow = 0.0f;
			}
		}
		for(int i = 0 ; i < mpObj.Count ; i++){
			// Waves and nuts that are off the ground get no push. Sprites with mPow of 20 or more
			// get half of it.
			if(mpObj[i] != null && mpObj[i].mType != ObjectType.Wave ) {
				if(mpObj[i].mType == ObjectType.Nuts && !(mpObj[i].mGround)){
				}else{
					if(mpObj[i].mPow >= 20){
						mpObj[i].AddVecX( mWindPow * 0.5f );
					}else{
						mpObj[i].AddVecX( mWindPow );
					}
				}
			}
		}
		for(int i = 0 ; i < mpAnm.Count ; i++){
			if(mpAnm[i] == null){
				continue;
			}
			if(mpAnm[i].mPow >= 20){
				mpAnm[i].AddVecX( mWindPow * 0.5f);
			}else{
				mpAnm[i].AddVecX( mWindPow );
			}
		}

		for(int i = 0 ; i < mpDog.Count ; i++){
			// Sleeping dogs are not pushed.
			if(!mpDog[i].isSleep){
				if(mpDog[i].mPow >= 20){
					mpDog[i].AddVecX( mWindPow * 0.5f);
				}else{
					mpDog[i].AddVecX( mWindPow);
				}
			}
		}
	}

	public void SetHeal(int attr)
	{
		for(int i = 0 ; i < mpAnm.Count ; i++){
			if(mpAnm[i].mAttr == attr){
				// Each animal and dog whose attribute matches gets AddDamage(-1,3).
				mpAnm[i].AddDamage(-1,3);
			}
		}
		
		for(int i = 0 ; i < mpDog.Count ; i++){
			if(mpDog[i].mAttr == attr){
				mpDog[i].AddDamage(-1,3,false);
			}
		}
	}

	/// <summary>
	/// Only the first active, unpaused sprite sharing spr's mId is bitten, first among objects,
	/// then among animals. Returns true only when that bite brings its mHp to 0.
	/// </summary>
	public bool ObjPredation(BaseSprite spr ,bool flg = true)
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause && mpObj[i].mId == spr.mId ){
				mpObj[i].AddDamagePre(5,1);
				mpObj[i].SetVib();
				if(mpObj[i].mHp == 0){
					// A wave is never consumed; its mHp is refilled instead. With flg set, a new
					// element from addElement goes to BodyManager as hidden, inactive food. If
					// addElement returns null, the method still reports true.
					if(mpObj[i].mType == ObjectType.Wave ){				
						mpObj[i].mHp = mpObj[i].mHpMax;
						if(flg){
							ObjSprite obj = SpriteManager.mpInstance.addElement( mpObj[i].mStg,0 , 5, 0 ); 
							if(obj == null) return true;
							BodyManager.mpInstance.AddFood(obj);
							obj.mActive = false;
							obj.mRender = false;
							obj = null;
						}
					}else{
						mpObj[i].mRender = false;
						mpObj[i].mActive = false;
						// Held objects are released so SetDepth assigns them depths again. The
						// slot is then nulled, not removed, so indices held by running loops stay
						// valid.
						if(mpObj[i].mHoldObj1 != null){
							mpObj[i].mHoldObj1.isHold = false;
							mpObj[i].mHoldObj1 = null;
						}
						if(mpObj[i].mHoldObj2 != null){
							mpObj[i].mHoldObj2.isHold = false;
							mpObj[i].mHoldObj2 = null;
						}
						if(flg){
							BodyManager.mpInstance.AddFood(mpObj[i]);
						}
						mpObj[i] = null;
					}
					return true;
				}else{
					return false;
				}
				
			}	
		}
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && mpAnm[i].mActive && !mpAnm[i].mPause && mpAnm[i].mId == spr.mId ){
				mpAnm[i].AddDamagePre(5,1);
				mpAnm[i].SetVib();
				if(mpAnm[i].mHp == 0){
					mpAnm[i].mRender = false;		
					mpAnm[i].mActive = false;	
					if(flg){
						BodyManager.mpInstance.AddFood(mpAnm[i]);
					}
					mpAnm[i] = null;
					return true;
				}else{
					return false;
				}				
			}	
		}
		return false;
	}

	public bool GetPredation( float x , float y )
	{
		// Returns true for the first active sprite under the point, whatever its mHp. It is
		// consumed only when mHp is already 0, and a wave at 0 is refilled with no food given.
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause && mpObj[i].Contain(x,y)){
				if(mpObj[i].mHp == 0){
					if(mpObj[i].mType == ObjectType.Wave ) {					
						mpObj[i].mHp = mpObj[i].mHpMax;
					}else{
						mpObj[i].mRender = false;
						mpObj[i].mActive = false;
						BodyManager.mpInstance.AddFood(mpObj[i]);
						mpObj[i] = null;
					}
				}				
				return true;
			}	
		}
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && mpAnm[i].mActive && !mpAnm[i].mPause && mpAnm[i].Contain(x,y)){
				if(mpAnm[i].mHp == 0){
					mpAnm[i].mRender = false;		
					mpAnm[i].mActive = false;	
					BodyManager.mpInstance.AddFood(mpAnm[i]);
					mpAnm[i] = null;
				}
				return true;				
			}	
		}
		return false;
	}

	/// <summary>
	/// Returns the first sprite under the point, or null. Crystals are never returned. ops 1 drops
	/// the element kinds and waves, and ops 2 drops the element kinds and nuts.
	/// </summary>
	public ObjSprite GetPredationObj( float x , float y ,int ops = 0 ,int Pow = 0)
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause ){
				if(mpObj[i].mType != ObjectType.Crystal ){
					if(ops == 1){
						if(mpObj[i].mType == ObjectType.Element ){
							continue;
						}else if(mpObj[i].mType == ObjectType.QuakeElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.BeamElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.Wave ){
							continue;
						}
					}else if(ops == 2){
						if(mpObj[i].mType == ObjectType.Element ){
							continue;
						}else if(mpObj[i].mType == ObjectType.BeamElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.QuakeElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.Nuts ){
							continue;
						}
					}
					// For wood, its two held objects are tested before the wood itself, so a held
					// object wins where they overlap.
					if(mpObj[i].mType == ObjectType.Wood){
						if(mpObj[i].mHoldObj1 != null && mpObj[i].mHoldObj1.mActive && mpObj[i].mHoldObj1.Contain2(x,y,1.0f)){
							return mpObj[i].mHoldObj1;	
						}
						if(mpObj[i].mHoldObj2 != null && mpObj[i].mHoldObj2.mActive && mpObj[i].mHoldObj2.Contain2(x,y,1.0f)){
							return mpObj[i].mHoldObj2;		
						}
						if(mpObj[i].Contain3(x,y,1.0f)){
							return mpObj[i];		
						}
					}else if(mpObj[i].mType == ObjectType.Nuts){
						if(mpObj[i].Contain2(x,y,1.1f)){
							return mpObj[i];		
						}
					}else{
						// Texture 159 gets a 1.5 hit scale before the usual 1.0 test, and nuts use
						// 1.1.
						if(mpObj[i].mTex_Id == 159 && mpObj[i].Contain2(x,y,1.5f)){
							return mpObj[i];		
						}
						if(mpObj[i].Contain2(x,y,1.0f)){
							return mpObj[i];		
						}
					}
				}
			}
		}
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && mpAnm[i].mActive && !mpAnm[i].mPause ){
				if(ops == 1){
					if(mpAnm[i].mType == ObjectType.Sun  || mpAnm[i].mType == ObjectType.Unique){
						continue;
					}
				}
				// Animals count only on the stage that is the current view target.
				if(mpAnm[i].mStg == StageManger.mpInstance.mViewTargrt ){
					if(mpAnm[i].Contain2(x,y,1.0f)){
						return mpAnm[i];
					}
				}
			}	
		}
		return null;
	}

	/// <summary>
	/// Same object search as GetPredationObj, with these differences: ops 1 keeps waves, nuts and
	/// texture 159 use scale 1.0, and animals are picked by a different mId rather than by stage.
	/// </summary>
	public ObjSprite GetPredationObjTag( float x , float y ,int id, int ops = 0)
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause ){
				if(mpObj[i].mType != ObjectType.Crystal ){
					if(ops == 1){
						if(mpObj[i].mType == ObjectType.Element ){
							continue;
						}else if(mpObj[i].mType == ObjectType.QuakeElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.BeamElement ){
							continue;
						}
					}else if(ops == 2){
						if(mpObj[i].mType == ObjectType.Element ){
							continue;
						}else if(mpObj[i].mType == ObjectType.BeamElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.QuakeElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.Nuts ){
							continue;
						}
					}
					if(mpObj[i].mType == ObjectType.Wood){
						if(mpObj[i].mHoldObj1 != null && mpObj[i].mHoldObj1.mActive && mpObj[i].mHoldObj1.Contain2(x,y,1.0f)){
							return mpObj[i].mHoldObj1;		
						}
						if(mpObj[i].mHoldObj2 != null && mpObj[i].mHoldObj2.mActive && mpObj[i].mHoldObj2.Contain2(x,y,1.0f)){
							return mpObj[i].mHoldObj2;		
						}
						if(mpObj[i].Contain3(x,y,1.0f)){
							return mpObj[i];		
						}
					}else{
						if(mpObj[i].Contain2(x,y,1.0f)){
							return mpObj[i];		
						}
					}
				}
			}	
		}
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && mpAnm[i].mId != id && mpAnm[i].mActive && !mpAnm[i].mPause ){
				if(mpAnm[i].Contain2(x,y,1.0f)){
					return mpAnm[i];
				}
			}	
		}
		return null;
	}
	/// <summary>
	/// Returns only nuts, tested at scale 1.2, and does not search animals. Because ops 2 skips
	/// nuts, that option always returns null.
	/// </summary>
	public ObjSprite GetPredationObjTag2( float x , float y ,int id, int ops = 0)
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause ){
				if(mpObj[i].mType != ObjectType.Crystal ){
					if(ops == 1){
						if(mpObj[i].mType == ObjectType.Element ){
							continue;
						}else if(mpObj[i].mType == ObjectType.QuakeElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.BeamElement ){
							continue;
						}
					}else if(ops == 2){
						if(mpObj[i].mType == ObjectType.Element ){
							continue;
						}else if(mpObj[i].mType == ObjectType.BeamElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.QuakeElement ){
							continue;
						}else if(mpObj[i].mType == ObjectType.Nuts ){
							continue;
						}
					}
					if(mpObj[i].mType == ObjectType.Nuts ){
						if(mpObj[i].Contain2(x,y,1.2f)){
							return mpObj[i];		
						}
					}
				}
			}	
		}
		return null;
	}

	/// <summary>
	/// True when the point is on an active sprite with spr's mId. Wood uses Contain3 with 100, nuts
	/// 1.2, texture 159 1.5, other objects 1.1, and animals 1.0.
	/// </summary>
	public bool GetPredationObj2( BaseSprite spr,float x , float y )
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause && mpObj[i].mId == spr.mId ){
				if(mpObj[i].mType == ObjectType.Wood){
					if(mpObj[i].Contain3(x,y,100)){
						return true;
					}
				}else if(mpObj[i].mType == ObjectType.Nuts){
					if(mpObj[i].Contain2(x,y,1.2f)){
						return true;
					}
				}else{
					if(mpObj[i].mTex_Id == 159 && mpObj[i].Contain2(x,y,1.5f)){
						return true;
					}
					if(mpObj[i].Contain2(x,y,1.1f)){
						return true;
					}
				}
			}	
		}
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && mpAnm[i].mActive && !mpAnm[i].mPause && mpAnm[i].mId == spr.mId ){
				if(mpAnm[i].Contain2(x,y,1.0f)){
					return true;
				}
			}	
		}
		return false;
	}
	/// <summary>
	/// Narrow form that matches only nuts with spr's mId, at scale 1.0.
	/// </summary>
	public bool GetPredationObj3( BaseSprite spr,float x , float y )
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause && mpObj[i].mId == spr.mId ){
				if(mpObj[i].mType == ObjectType.Nuts){
					if(mpObj[i].Contain2(x,y,1.0f)){
						return true;
					}
				}
			}	
		}
		return false;
	}
	/// <summary>
	/// Like GetPredationObj2 with wider catch scales: 20 for wood, 2.0 for nuts, and 1.5 for other
	/// objects.
	/// </summary>
	public bool GetCatchObj( BaseSprite spr,float x , float y )
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mActive && !mpObj[i].mPause && mpObj[i].mId == spr.mId ){
				if(mpObj[i].mType == ObjectType.Wood){
					if(mpObj[i].Contain3(x,y,20.0f)){
						return true;
					}
				}else if(mpObj[i].mType == ObjectType.Nuts){
					if(mpObj[i].Contain2(x,y,2.0f)){
						return true;
					}
				}else{
					if(mpObj[i].Contain2(x,y, 1.5f )){
						return true;
					}
				}
			}	
		}
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && mpAnm[i].mActive && !mpAnm[i].mPause && mpAnm[i].mId == spr.mId ){
				if(mpAnm[i].Contain2(x,y,1.0f)){
					return true;
				}
			}	
		}
		return false;
	}

	/// <summary>
	/// id is compared with the list index, not with mId. The first active non-TypeElravo dog within
	/// range gets fri_p, and a nonzero type also sets its face mode.
	/// </summary>
	public bool GetFriendDog(float x , float y,int id,int fri_p,float range = 20.0f ,int type = 0)
	{
		for(int i = 0 ; i < mpDog.Count ; i++ ){
			if(mpDog[i] != null && mpDog[i].mActive && id != i && mpDog[i].mType != SpriteType.TypeElravo){
				if(mpDog[i].Contain( x, y , range)){
					mpDog[i].SetFriend(fri_p);
					if(type != 0){
						mpDog[i].SetFaceMode(0,30);
					}
					return true;
				}
			}
		}
		return false;
	}

	public BaseElravo GetPredationDog(float x , float y,int id)
	{
		for(int i = 0 ; i < mpDog.Count ; i++ ){
			// Dog type is not filtered here, so TypeElravo characters can be returned. The hit
			// range is fixed at 100.
			if(mpDog[i] != null && mpDog[i].mActive && !mpDog[i].isFriend && id != i ){
				if(mpDog[i].Contain( x, y , 100)){
					return mpDog[i];
				}
			}
		}
		return null;
	}

	public bool DogPredation(BaseElravo spr)
	{
		for(int i = 0 ; i < mpDog.Count ; i++ ){
			// Matches by both stage and mId. At mHp 0 the dog is hidden and passed to AddFood2,
			// but it stays in mpDog.
			if(mpDog[i] != null && mpDog[i].mActive && !mpDog[i].isFriend && mpDog[i].mStg == spr.mStg && mpDog[i].mId == spr.mId ){
				mpDog[i].Predation();
				mpDog[i].SetVib();
				if(mpDog[i].mHp == 0){
					mpDog[i].mRender = false;		
					mpDog[i].mActive = false;	
					BodyManager.mpInstance.AddFood2(mpDog[i]);
					return true;
				}else{
					return false;
				}				
			}	
		}
		return false;
	}
	public bool CheckWood(float posX , float posY , int stg , int type = 0)
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			if(mpObj[i] != null && mpObj[i].mType == ObjectType.Wood && mpObj[i].mActive && !mpObj[i].mPause ){
				// Type 1 tests only texture-113 wood outside three cell pairs, using Contain3.
				// Other types test all wood with Contain2 at 0.5.
				if(type == 1){
					if(mpObj[i].mTex_Id == 113
						&& !(mpObj[i].mCol == 0 && mpObj[i].mRow == 0)
						&& !(mpObj[i].mCol == 1 && mpObj[i].mRow == 0)
						&& !(mpObj[i].mCol == 2 && mpObj[i].mRow == 1)){
						if(mpObj[i].Contain3(posX, posY, 1.0f)){
							return true;	
						}
					}
				}else{
					if(mpObj[i].Contain2(posX, posY, 0.5f)){
						return true;	
					}
				}
			}
		}
		return false;
	}
	public bool CheckWater(float posX , float posY, int id)
	{
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			// The first matching texture-161 nut is deactivated when found, so each call uses up
			// one.
			if(mpObj[i] != null && id != mpObj[i].mId && mpObj[i].mType == ObjectType.Nuts && mpObj[i].mTex_Id == 161 && mpObj[i].mActive && !mpObj[i].mPause && mpObj[i].Contain2(posX, posY, 1.0f)){
				mpObj[i].mActive = false;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The Y component acts as a flag: 1 means a dog or animal overlaps the element, and X then
	/// carries that sprite's horizontal acceleration. Otherwise the result is (0,-1). For dogs, the
	/// point tested is 50 below the position.
	/// </summary>
	public Vector2 CheckElementCharacter(ObjElement obj)
	{
		for(int i = 0 ; i < mpDog.Count ; i++){
			if(mpDog[i] != null && obj.Contain2(mpDog[i].mPos.X, mpDog[i].mPos.Y+50.0f,0.5f)){
				Vector2 ans = new Vector2( mpDog[i].mAcc.X , 1.0f);
				return ans;
			}
		}
		for(int i = 0 ; i < mpAnm.Count ; i++){
			if(mpAnm[i] != null && mpAnm[i].mType != ObjectType.Unique && mpAnm[i].mType != ObjectType.Sun && obj.Contain2(mpAnm[i].mPos.X+mpAnm[i].OfsX, mpAnm[i].mPos.Y+mpAnm[i].OfsY,0.5f)){
				Vector2 ans = new Vector2( mpAnm[i].mAcc.X , 1.0f);
				return ans;
			}
		}
		Vector2 ans1 = new Vector2( 0,-1);
		return ans1;
	}

	public void CheckElement( ObjSprite spr )
	{
		float posX,posY;
		int out_ = 0;
		posX = spr.mPos.X+spr.OfsX;
		posY = spr.mPos.Y+spr.OfsY;
		for(int i = 0 ; i < mpObj.Count ; i++ ){
			// Skips the sprite itself. Null slots are passed over by the check below.
			if(mpObj[i] != null && mpObj[i].mId == spr.mId ){
				continue;
			}
			if(mpObj[i] != null ){
				// When mInfo[7] is nonzero, the first vanishable non-element object under spr is
				// made unique and spr is spent.
				if(spr.mInfo[7] != 0 ){
					if(mpObj[i].mType != ObjectType.Element && mpObj[i].isVanish && mpObj[i].mActive && !mpObj[i].mPause){
						if(mpObj[i].Contain2(posX , posY, 0.5f )){
							mpObj[i].SetUnique();
							spr.mPow = 0;
							spr.mRender = false;
							spr.mActive = false;
							return;
						}
					}
				}else{
					if(mpObj[i].mType != ObjectType.Element){
						// Only an element with attribute 0 revives a nut it touches.
						if(mpObj[i].mType == ObjectType.Nuts && spr.mAttr == 0 && mpObj[i].mActive && !mpObj[i].mPause ){
							if(mpObj[i].Contain2(posX , posY, 0.5f )){
								mpObj[i].Revive();
								spr.mPow = 0;
								spr.mRender = false;
								spr.mActive = false;
								return;
							}
						}
					}else{
						if(mpObj[i].mActive && !mpObj[i].mPause){
							if(mpObj[i].Contain2(posX , posY, 0.5f )){
								out_ = spr.ElementCheck( mpObj[i].mAttr );
								if(out_ == 0){
									bool flg = false;
									// Merging adds the other power. The column is 3 plus power/4,
									// capped at 7. For example, 6 + 5 = 11 gives column 5, which
									// spawns a character with a 1-in-2000 chance. Column 7 always
									// spawns one and raises the environment of spr's own stage.
									spr.mPow += mpObj[i].mPow;
									if(spr.mPow < 20){
										spr.mCol = 3 + (spr.mPow >> 2);
									}else{
										spr.mCol = 7;
									}
									if(spr.mCol >= 7){
										spr.mCol = 7;
										flg = true;
									}
									if(spr.mCol == 6 && (CUtil.Rand % 1000) == 0){
										flg = true;
									}
									if(spr.mCol == 5 && (CUtil.Rand % 2000) == 0){
										flg = true;
									}
									if(spr.mCol == 4 && (CUtil.Rand % 3000) == 0){
										flg = true;
									}
									if(flg == true){
										SpriteManager.mpInstance.addCharacterSprite( spr.mStg , spr.mAttr , spr.mPos,0);
										StageManger.mpInstance.mStage[spr.mStg].AddEnv(1);
										spr.mRender = false;
										spr.mActive = false;
									}
									mpObj[i].mRender = false;
									mpObj[i].mActive = false;
									return;
								}else if(out_ == 1 ){
									// spr wins: the other loses spr's power, disappears below 4,
									// and an attribute-2 survivor turns into a crystal 1 time in
									// 10.
									mpObj[i].mPow -= spr.mPow;
									if(mpObj[i].mPow < 4){
										mpObj[i].mPow = 0;
										mpObj[i].mRender = false;
										mpObj[i].mActive = false;
										return;
									}else if(mpObj[i].mAttr == 2 && (CUtil.Rand % 10) == 0){
										SpriteManager.mpInstance.addCrystal(mpObj[i].mStg , mpObj[i].mPos,0,true);
										mpObj[i].mPow = 0;
										mpObj[i].mRender = false;
										mpObj[i].mActive = false;
									}
									return;
								}else if(out_ == 2 ){
									// spr loses. If it survives, the break stops the scan, so no
									// later element is tested this call. Any other ElementCheck
									// result keeps scanning.
									spr.mPow -= mpObj[i].mPow;
									if(spr.mPow < 4){
										spr.mPow = 0;
										spr.mRender = false;
										spr.mActive = false;
										return;
									}else if(spr.mAttr == 2 && (CUtil.Rand % 10) == 0){
										SpriteManager.mpInstance.addCrystal( spr.mStg , spr.mPos,0,true ); 
										spr.mPow = 0;
										spr.mRender = false;
										spr.mActive = false;
										return;
									}
									break;
								}
							}
						}
					}
				}
			}
		}
		
	}

	public void CheckAnimal(AnimalSprite spr )
	{
		float posX = spr.mPos.X + spr.OfsX;
		float posY = spr.mPos.Y + spr.OfsY;
		for(int i = 0 ; i < mpAnm.Count ; i++ ){
			if(mpAnm[i] != null && spr.mId != mpAnm[i].mId ){
				// Only active, unpaused animals of the same attribute within scale 2.0 react, and
				// Unique and Sun are excluded.
				if(mpAnm[i] != null && mpAnm[i].mActive && !mpAnm[i].mPause && mpAnm[i].mType != ObjectType.Unique && mpAnm[i].mType != ObjectType.Sun ){
					if(mpAnm[i].mAttr == spr.mAttr){
						if(mpAnm[i].Contain2(posX ,posY ,2.0f)){
							// For attribute 1, a texture 7 and texture 8 pair does not merge: the
							// texture-8 animal's mHp drops to 0 instead.
							if(spr.mAttr == 1){
								if(spr.mTex_Id == 7 && mpAnm[i].mTex_Id == 8){
									mpAnm[i].mHp = 0;
									return;
								}else if(spr.mTex_Id == 8 && mpAnm[i].mTex_Id == 7){
									spr.mHp = 0;
									return;
								}
							}
							// Any other same-attribute pair is handed to addElementDog with both
							// animals, and both are then hidden and deactivated.
							SpriteManager.mpInstance.addElementDog( 1000 , mpAnm[i].mStg , (int)mpAnm[i].mPos.X , (int)mpAnm[i].mPos.Y , mpAnm[i] , spr );
							mpAnm[i].mActive = false;
							mpAnm[i].mRender = false;
							spr.mActive = false;
							spr.mRender = false;
							return;
						}
					}
				}
			}
		}
	}
}

}
