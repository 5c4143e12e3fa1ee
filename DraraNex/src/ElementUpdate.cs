/*
 * Per-frame movement strategies for an ObjElement. The base class runs ground check, movement,
 * damage and sprite registration in that order, and each subclass changes how acceleration is set
 * before moving.
 */
using PSM_Pygmy_Lib;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace DraraNex
{
	public class ElementUpdate
	{
		public ObjElement Obj;
		public int mCheckFrame;

		public ElementUpdate( ObjElement obj )
		{
			Obj = obj;
		}
		public virtual void Update()
		{
			Obj.GroundCheck();
			Obj.UpdatePos();
			Obj.DmgUpdate();
			Obj.UpdateSprite();
		}
	}

	// ランダムに移動
	public class ElementRandUpdate : ElementUpdate
	{
		public ElementRandUpdate( ObjElement obj ) : base( obj )
		{
		}

		public override void Update()
		{
			if ( Obj.mGround )
			{
				if ( Obj.mWait <= 0 )
				{
					// For non-negative Rand these give a step from -5 to 4 on each axis and a wait
					// of 60 to 119 frames before the next step.
					Obj.mAcc.X = CUtil.Rand % 10 - 5;
					Obj.mAcc.Y = CUtil.Rand % 10 - 5;
					Obj.mWait = CUtil.Rand % 60 + 60;
				}
				Obj.mWait--;
				Obj.UpdatePos2();
			}
			else
			{
				Obj.GroundCheck();
				Obj.UpdatePos();
			}
			Obj.DmgUpdate();

			Obj.UpdateSprite();
		}
	}

	// ランダムに移動 + 風
	public class ElementWindUpdate : ElementUpdate
	{
		public ElementWindUpdate( ObjElement obj ) : base( obj )
		{
		}

		public override void Update()
		{
			if ( Obj.mGround )
			{
				if ( Obj.mWait <= 0 )
				{
					// X acceleration accumulates: the stage's GetEnv value minus 5 is added each
					// time the wait runs out, so the push builds up instead of being replaced.
					Obj.mAcc.X += StageManger.mpInstance.GetEnv(Obj.mStg) - 5;
					Obj.mAcc.Y = CUtil.Rand % 20 - 10;
					Obj.mWait = CUtil.Rand % 60 + 60;
				}
				Obj.mWait--;
				Obj.UpdatePos2();
			}
			else
			{
				Obj.GroundCheck();
				Obj.UpdatePos();
			}
			Obj.DmgUpdate();

			Obj.UpdateSprite();
		}
	}

	public class ElementFollowUpdate : ElementUpdate
	{
		public ElementFollowUpdate( ObjElement obj ) : base( obj )
		{
		}

		public override void Update()
		{
			Obj.GroundCheck();

			if ( Obj.mGround )
			{
				// Only while grounded, once every 20 frames, the stage is queried; a positive Y in
				// the result means a match, and its X is added to the acceleration.
				mCheckFrame++;
				if ( mCheckFrame >=  20 )
				{
					mCheckFrame = 0;
					Vector2 pos = StageManger.mpInstance.mStage[Obj.mStg].CheckElementCharacter(Obj);
					if ( pos.Y > 0.0f )
					{
						Obj.mAcc.X += pos.X;
					}				
				}
			}
			Obj.UpdatePos();
			Obj.DmgUpdate();
			Obj.UpdateSprite();
		}
	}

	public class ElementRepulsionUpdate : ElementUpdate
	{
		public ElementRepulsionUpdate( ObjElement obj ) : base( obj )
		{
		}

		public override void Update()
		{
			Obj.GroundCheck();

			mCheckFrame++;
			if ( mCheckFrame >= 20 )
			{
				mCheckFrame = 0;
				Vector2 pos = StageManger.mpInstance.mStage[Obj.mStg].CheckElementCharacter(Obj);
				if ( pos.Y > 0.0f )
				{
					// This variant checks every 20 frames whether grounded or not, subtracting the
					// returned X and 10 from the Y acceleration.
					Obj.mAcc.X -= pos.X;
					Obj.mAcc.Y -= 10;
				}				
			}
			Obj.UpdatePos2();
			Obj.DmgUpdate();
			Obj.UpdateSprite();
		}
	}
}
