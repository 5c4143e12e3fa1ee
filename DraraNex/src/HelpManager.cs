using System;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//=====================================================================
	//
	//ヘルプ
	//
	//=====================================================================
	/// <summary>
	/// Help pages for CMainScene. mStep 0 means closed; 1 to 3 show help_1.png to help_3.png
	/// full screen. While mStep is not 0 the scene freezes the game and sends every tap here.
	/// </summary>
	public class HelpManager
	{
		public const int PAGE_MAX = 3;

		//ステップ 0:非表示 1～3:表示中のページ
		public int mStep;

		//ページ
		public BaseSprite[] mpPage = new BaseSprite[PAGE_MAX];

		public HelpManager()
		{
		}

		//***************************************************
		//初期化
		//***************************************************
		public void Initialize()
		{
			mStep = 0;
			for(int i=0; i<PAGE_MAX; i++)
			{
				// Full-screen page at the screen centre (480,272), in front of everything like
				// UIManager's tutorial page (Zdepth 0.01).
				mpPage[i] = new BaseSprite();
				mpPage[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("help_" + (i + 1) + ".png");
				mpPage[i].mRange[0] = mpPage[i].pSprite.GetTileWidth(0);
				mpPage[i].mRange[1] = mpPage[i].pSprite.GetTileHeight(0);
				mpPage[i].mScale = 1.0f;
				mpPage[i].mPos.X = ElravoApp.mpInstance.mStgWidth;
				mpPage[i].mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2;
				mpPage[i].Zdepth = 0.01f;
				mpPage[i].mRender = true;
			}
		}

		//***************************************************
		//更新
		//***************************************************
		public void Update()
		{
			if(mStep == 0) return;

			// BaseSprite.Update adds the page to the draw list for this frame.
			mpPage[mStep - 1].Update();
		}

		//***************************************************
		//ページ送り 0→1→2→3→0
		//***************************************************
		public void UpdateStep()
		{
			mStep++;
			if(mStep > PAGE_MAX)
			{
				mStep = 0;
			}
			// Same sound as opening and closing the tutorial page (UIManager.PushTuto).
			Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige6_Wav,1f,true);
		}
	}
}
