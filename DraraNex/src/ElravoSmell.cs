using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// ロデムの匂い.
	/// Smell puff the pet leaves when it turns in the Contact face (SpriteManager.addElravoSmell).
	/// Everything is inherited from ObjSprite: Set(stg, 183, 1, 3) picks tile (1,3) of
	/// rodemutti1_01.png, Update drains HP through LifeUpdate once isLifeGage is set (a 1 in 2
	/// chance every 601 frames, so HP 2 lasts at least 1202 frames, about 2400 on average), draws
	/// it while its stage is in view, and at HP 0 clears mActive, after which SpriteManager.Update
	/// destroys it and ObjSprite.Destroy removes it from the stage.
	/// </summary>
	public class ElravoSmell : ObjSprite
	{
		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public ElravoSmell() : base()
		{
		}
	}
}
