/*
 * Applies a nut's random events on each call: creation, vanishing, environment change and
 * self-cloning. For nut type 28 it also removes the nut when it sits in water and spawns a wave
 * there.
 */
using Sce.PlayStation.Core;
namespace DraraNex
{
	/// <summary>
	/// ナッツの更新処理
	/// </summary>
	public class NutsUpdater
	{
		/// <summary>
		/// 対象のナッツ
		/// </summary>
		public NutsObj	mObj;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NutsUpdater (NutsObj obj)
		{
			mObj	= obj;
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		public virtual void Update()
		{
			// One random value feeds every test below, so the events in a single call are not
			// independent of each other.
			int rand	= CUtil.Rand;
			//誕生する場合
			if(mObj.isCreate && (rand%mObj.mCreatePar)==0){
				mObj.CreateNut();
			}
			
			//消滅する場合
			if(mObj.isVanish){
				if(mObj.isHold){
					if((rand%mObj.mVanishPar)==0){
						mObj.mHp	= 0;
					}
				}else{
					// Halving the remainder lets both 0 and 1 pass, so unheld nuts vanish twice as
					// often: with mVanishPar 4000 the chance is 2 in 4000 rather than 1.
					if(((rand%mObj.mVanishPar)/2)==0){
					mObj.mHp	= 0;
					}
				}
			}
			
			//環境に影響する場合、環境更新
			if(mObj.isEnv && (rand%mObj.mEnvPar)==0){
				StageManger.mpInstance.mStage[mObj.mStg].AddEnv(-1);
			}		
			

			//自己複製する場合
			if(mObj.isClone && (rand%mObj.mClonePar)==0){
				SpriteManager.mpInstance.addNutsSprite(mObj.mNutsType, mObj.mStg, mObj.mTex_Id, mObj.mCol, mObj.mRow, (int)mObj.mPos.X + (CUtil.Rand%40-20), (int)mObj.mPos.Y + (CUtil.Rand%40-20));
			}
			
			//種子の場合
			if(mObj.mNutsType==28){
				//水場に生きていたら消滅
				if(StageManger.mpInstance.mStage[mObj.mStg].CheckWater(mObj.mPos.X,mObj.mPos.Y,mObj.mId)){
					mObj.mHp		= 0;
					mObj.mActive	= false;
					SpriteManager.mpInstance.addWave(mObj.mStg, (int)mObj.mPos.X,(int)mObj.mPos.Y,0,0,true);
				}
			}
		}
	}
}
