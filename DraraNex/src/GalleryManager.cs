/*
 * Builds and runs a collection gallery screen: a grid of twelve item slots per page, a second copy
 * of that grid (the slide layer) shown while pages change, a counter of collected items, page
 * indicators, a close button that pulses, and a detail view with an enlarged item, its name and
 * three lines of description. Initialize must run first, because it creates every sprite and
 * button and fills the 60 name and description tables; after that, Update, UpdateBtn and Render
 * are called each frame, and Destroy releases what Initialize made. An item id is always slot +
 * page * 12, and the collected flags in CSaveData decide which frame texture a slot uses and
 * whether its art is shown. SetPage, SetSlide, PageChange, SetSprite and SetSlideSprite point the
 * same twelve slot sprites at another page rather than creating new ones. mState is only written
 * in this class: Initialize sets it to 2, and it becomes 3 when the close pulse ends or when
 * ButtonPush gets index 2.
 */
using System;

using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;
using Sce.PlayStation.Core.Input;

namespace DraraNex
{
    /// <summary>
    /// One gallery screen; all state is held in public fields so that other code can read and set
    /// it directly.
    /// </summary>
    public class GalleryManager
    {
        /// <summary>
        /// Set by the constructor, so it always refers to the most recently constructed
        /// GalleryManager.
        /// </summary>
        public static GalleryManager mpInstance;

        /// <summary>
        /// Main-layer background; mSlideBg uses the same texture at a slightly different Zdepth and
        /// is only updated during a slide, shifted by mSlideX.
        /// </summary>
        public BaseSprite mBg;
        public BaseSprite mSlideBg;
        public CGUI_Button mDogE_L;
        public CGUI_Button mDogE_R;
        public CGUI_Button mClose;
        /// <summary>
        /// Close button drawn at the corner of the detail window; its touch-up handler is
        /// ButtonPush with index 3.
        /// </summary>
        public CGUI_Button mCloseDetail;

        /// <summary>
        /// Frames for the twelve slots of the shown page, using mWindowSpr[0] when the slot's item
        /// is collected and mWindowSpr[1] when it is not.
        /// </summary>
        public BaseSprite[] mWindow = new BaseSprite[12];
        /// <summary>
        /// Item art for the twelve slots, drawn at half scale inside the frames; Initialize creates
        /// all twelve whether or not the item is collected.
        /// </summary>
        public BaseSprite[] mItemTable = new BaseSprite[12];
        /// <summary>
        /// Slide-layer frames, with the same positions as mWindow but a different Zdepth, offset
        /// horizontally by mSlideX while mSlideStep is nonzero.
        /// </summary>
        public BaseSprite[] mSlideWindow = new BaseSprite[12];
        /// <summary>
        /// Slide-layer item art; an entry stays null until its slot is collected, either at
        /// Initialize for page 0 flags or later in SetSlideSprite, so readers check for null.
        /// </summary>
        public BaseSprite[] mSlideItemTable = new BaseSprite[12];
        public BaseSprite[] mSlideItemName = new BaseSprite[12];
        /// <summary>
        /// "NEW" badges, updated only for collected items whose mItemLook flag is false and only
        /// outside the detail view.
        /// </summary>
        public BaseSprite[] mNewItem = new BaseSprite[12];
        public BaseSprite mDetail;		//ディテール背景
        public CGUI_Button mDetailWin;	//ディテールアイテム
        public BaseSprite mDetailName;
        public BaseSprite mDetailInfo;
        public CGUI_Button mDetailName2;
        public CGUI_Button mDetailInfo2;
        public BaseSprite mItem;		//アイテム大

        public BaseSprite mCloseSprite;	//閉じるボタン

        /// <summary>
        /// Item texture sheets, chosen by GalleryItemList.mTexId[id], which therefore must be 0, 1
        /// or 2.
        /// </summary>
        public string[] mTexFile = { "g_item1.png", "g_item2.png", "g_item3.png" };

        /// <summary>
        /// Two strings per item id, set through SetItemInfo; Initialize fills each entry with empty
        /// strings first.
        /// </summary>
        public string[][] mItemNameStr = new string[60][];	//アイテムの説明文
        /// <summary>
        /// Item names by id, drawn at size 30 in the detail view; their leading and trailing spaces
        /// count in the Length used to centre them.
        /// </summary>
        public string[] mDetailNameStr = new string[60];		//アイテムのネーム
        public string[][] mDetailInfoStr = new string[60][];	//アイテムの説明文

        /// <summary>
        /// Per-id X correction added to the centred name position; every id from 0 to 59 gets one
        /// in Initialize.
        /// </summary>
        public int[] mDetailNameOfsX = new int[60];
        /// <summary>
        /// Per-id Y correction for the name; only the two-line names set it, to -20, lifting them
        /// above the usual line.
        /// </summary>
        public int[] mDetailNameOfsY = new int[60];
        /// <summary>
        /// Per-id Y shift applied to all three description lines together; only id 30 sets it.
        /// </summary>
        public int[] mDetailOfsY = new int[60];

        /// <summary>
        /// Centre point [x, y] for each slot's caption: y is 195 for top-row slots and 425 for
        /// bottom-row slots, and x comes from a fixed table in Initialize.
        /// </summary>
        public float[][] mItemNamePos = new float[12][];		//アイテムの説明を置く位置（真ん中）

        /// <summary>
        /// The two frame textures shared by every slot of both layers, so changing a slot's frame
        /// is just a pointer swap.
        /// </summary>
        public PSM_Pygmy_Lib.Pyg_TileSprite[] mWindowSpr = new Pyg_TileSprite[2];
        /// <summary>
        /// Theme banner whose mRow is set to the page number by SetSprite; mThemeSlideSprite does
        /// the same for the slide layer, and Update uses its mRow as the page of the slide-layer
        /// items.
        /// </summary>
        public BaseSprite mThemeSprite;
        public BaseSprite mThemeSlideSprite;
        /// <summary>
        /// Only element 0 is used: the page number digit, rebuilt as a new button each time the
        /// page changes.
        /// </summary>
        public CGUI_Button[] mPageNum = new CGUI_Button[2];
        /// <summary>
        /// Five cells from g_num.png: the tens and ones digits of the collected count, then three
        /// fixed cells at source x 200, 120 and 0.
        /// </summary>
        public CGUI_Button[] mItemNum = new CGUI_Button[5];
        /// <summary>
        /// Five page indicators; the one at row 1 marks the current page, and all others use row 0.
        /// </summary>
        public BaseSprite[] mBtnPage = new BaseSprite[5];

        /// <summary>
        /// Screen state: 2 after Initialize, 3 once the close pulse finishes or ButtonPush receives
        /// index 2.
        /// </summary>
        public int mState;		//状態


        public int mSelectNum;	//選んだアイテムのナンバー
        public int mNowPageNum;
        /// <summary>
        /// When true, Update draws the enlarged item and its texts, hides the NEW badges and page
        /// indicators, UpdateBtn and Render handle the detail window and its close button, and
        /// SetSlide does nothing.
        /// </summary>
        public bool IsDetail;	//細かい表示
        /// <summary>
        /// Slot (0 to 11) shown in the detail view; the item id is mDitailNum + mPageNo * 12.
        /// </summary>
        public int mDitailNum;	//詳細画面のナンバー
        /// <summary>
        /// Scale of the close sprite during its pulse: step 1 grows it by 0.2 per Update up to a
        /// cap of 1.8, and step 2 shrinks it by 0.1 per Update back to 1.0, so a full pulse lasts
        /// around a dozen frames.
        /// </summary>
        public float mCloseScale = 1.0f;
        public int mCloseStep;

        /// <summary>
        /// Current page, 0-based; multiplied by 12 to turn a slot into an item id.
        /// </summary>
        public int mPageNo;
        /// <summary>
        /// 0 when idle, 1 for a forward slide, 2 for a backward slide; while it is nonzero, Update
        /// draws the slide layer and hides the close sprite, and UpdateBtn and Render return early.
        /// </summary>
        public int mSlideStep;
        /// <summary>
        /// Horizontal offset copied into OfsX of every slide-layer sprite; SetSlide only starts a
        /// slide while it is 0, and a backward slide starts it at -960, the background's width.
        /// </summary>
        public int mSlideX;

        public GalleryManager()
        {
            mpInstance = this;
        }

        /// <summary>
        /// Builds every sprite and button for page 0 and fills the text tables; it must run before
        /// any other method here, because they all dereference what it creates.
        /// </summary>
        public void Initialize()
        {
            // Starts on page 0 with no slide in progress, which is the page the flag checks below
            // assume.
            mPageNo = 0;
            mSlideStep = 0;
            mSlideX = 0;

            /// 背景
            mBg = new BaseSprite();
            // The background covers 960x544; its centre is placed at (mStgWidth, mDrawHeight / 2).
            mBg.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_bg.png");
            mBg.mRange[0] = 960;
            mBg.mRange[1] = 544;
            mBg.mScale = 1.0f;
            mBg.mCol = 0;
            mBg.mPos.X = ElravoApp.mpInstance.mStgWidth;
            mBg.mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2;
            mBg.Zdepth = 0.12f;

            mSlideBg = new BaseSprite();
            mSlideBg.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_bg.png");
            mSlideBg.mRange[0] = 960;
            mSlideBg.mRange[1] = 544;
            mSlideBg.mScale = 1.0f;
            mSlideBg.mCol = 0;
            mSlideBg.mPos.X = ElravoApp.mpInstance.mStgWidth;
            mSlideBg.mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2;
            // The same background for the slide layer, at a different Zdepth so the two layers do
            // not share a depth.
            mSlideBg.Zdepth = 0.1094f;

            // Scratch values for button placement; these initial values are overwritten before any
            // use.
            float width = 16.0f;
            float height = 18.0f;
            Pyg_RectF rect, dispRect;
            /// 閉じるボタン
            mCloseSprite = new BaseSprite();
            // The close sprite is a plain 50x50 sprite whose scale Update drives through
            // mCloseScale.
            mCloseSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_close.png");
            mCloseSprite.mRange[0] = 50;
            mCloseSprite.mRange[1] = 50;
            mCloseSprite.mScale = 1.0f;
            mCloseSprite.mCol = 0;
            mCloseSprite.mPos.X = 55;
            mCloseSprite.mPos.Y = 495;
            mCloseSprite.Zdepth = 0.1084f;

            mCloseDetail = new CGUI_Button();
            // Button rectangles are in display pixels: the design position (724, 389) is
            // multiplied by mDispMag, and the extent is the 50x50 source size scaled the same way.
            width = (724) * ElravoApp.mpInstance.mDispMag;
            height = (389) * ElravoApp.mpInstance.mDispMag;
            rect = new Pyg_RectF(0, 0, 50, 50);
            dispRect = new Pyg_RectF(width, height, width + (rect.Width) * 1.0f * ElravoApp.mpInstance.mDispMag, height + (rect.Height) * 1.0f * ElravoApp.mpInstance.mDispMag);
            mCloseDetail.Create("g_close.png", rect, dispRect);

            // Index 3 reaches the default case of ButtonPush, so pressing this button disables it
            // and logs, but leaves mState unchanged.
            mCloseDetail.SetCustomTouchUp(ButtonPush, 3);
            mCloseDetail.IsEnabled = true;
            mCloseDetail.SetZDepth(0.1001f);
            mCloseDetail.SetMaxScale(1.0f);

            // Allocated before the loop below writes the caption Y values; the X values are filled
            // later in Initialize.
            for (int i = 0; i < 12; i ++)
            {
                mItemNamePos[i] = new float[2];
            }

            /// ちゃぶだい系
            mWindowSpr[0] = Pyg_Graphics.SpriteMgr.GetTileSprite("g_window.png");
            mWindowSpr[1] = Pyg_Graphics.SpriteMgr.GetTileSprite("unlock.png");

            // Main-layer slots; mPageNo is 0 here, so the flags and art read are those of ids 0 to
            // 11.
            for (int i = 0; i < 12; i++)
            {
                mWindow[i] = new BaseSprite();
                if (CSaveData.mItemComp[i] == true)
                {
                    mWindow[i].pSprite = mWindowSpr[0];
                }
                else
                {
                    mWindow[i].pSprite = mWindowSpr[1];
                }

                // Range is the size of tile 0; positions add half of it to a left or top edge, so
                // mPos is the sprite's centre.
                mWindow[i].mRange[0] = mWindow[i].pSprite.GetTileWidth(0);
                mWindow[i].mRange[1] = mWindow[i].pSprite.GetTileHeight(0);
                mWindow[i].mScale = 1.0f;
                // The twelve slots form two 3x2 blocks: columns 130 apart from a left edge of 59
                // (slots 0 to 5) or 529 (slots 6 to 11), with top edges of 76 or 306; for example,
                // slot 7 has its left edge at 529 + 130 = 659 and its top at 76.
                if (i < 3)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 59 + 130 * i;
                    mWindow[i].mPos.Y = (mWindow[i].mRange[1] / 2) + 76;
                }
                else if (i < 6)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 59 + 130 * (i - 3);
                    mWindow[i].mPos.Y = (mWindow[i].mRange[1] / 2) + 306;
                }
                else if (i < 9)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 529 + 130 * (i - 6);
                    mWindow[i].mPos.Y = (mWindow[i].mRange[1] / 2) + 76;
                }
                else if (i < 12)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 529 + 130 * (i - 9);
                    mWindow[i].mPos.Y = (mWindow[i].mRange[1] / 2) + 306;
                }
                mWindow[i].Zdepth = 0.111f;

                mItemTable[i] = new BaseSprite();
                // The sheet comes from mTexId and the tile cell from mTexPos as [column, row],
                // both indexed by item id.
                mItemTable[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[i]]);
                mItemTable[i].mCol = GalleryItemList.mTexPos[i][0];
                mItemTable[i].mRow = GalleryItemList.mTexPos[i][1];
                mItemTable[i].mRange[0] = mItemTable[i].pSprite.GetTileWidth(0);
                mItemTable[i].mRange[1] = mItemTable[i].pSprite.GetTileHeight(0);
                // At half scale, a quarter of the tile size is half of the drawn size, so adding
                // range / 4 again turns a corner into a centre.
                mItemTable[i].mScale = 0.5f;
                if (i < 3)
                {
                    // The art's corner sits 7 pixels right of and 6 pixels below its frame's
                    // corner (66 vs 59, 82 vs 76, 536 vs 529, 312 vs 306).
                    mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 66 + 130 * i;
                    mItemTable[i].mPos.Y = (mItemTable[i].mRange[1] / 4) + 82;
                }
                else if (i < 6)
                {
                    mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 66 + 130 * (i - 3);
                    mItemTable[i].mPos.Y = (mItemTable[i].mRange[1] / 4) + 312;
                }
                else if (i < 9)
                {
                    mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 536 + 130 * (i - 6);
                    mItemTable[i].mPos.Y = (mItemTable[i].mRange[1] / 4) + 82;
                }
                else if (i < 12)
                {
                    mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 536 + 130 * (i - 9);
                    mItemTable[i].mPos.Y = (mItemTable[i].mRange[1] / 4) + 312;
                }
                mItemTable[i].Zdepth = 0.110f;

                // The caption row follows the slot's row: 195 under the top row and 425 under the
                // bottom row of either block.
                if (i < 3)
                {
                    mItemNamePos[i][1] = 195;
                }
                else if (i < 6)
                {
                    mItemNamePos[i][1] = 425;
                }
                else if (i < 9)
                {
                    mItemNamePos[i][1] = 195;
                }
                else
                {
                    mItemNamePos[i][1] = 425;
                }
            }

            // The slide-layer grid uses the same frame layout; only the Zdepth differs.
            for (int i = 0; i < 12; i++)
            {
                mSlideWindow[i] = new BaseSprite();
                if (CSaveData.mItemComp[i] == true)
                {
                    mSlideWindow[i].pSprite = mWindowSpr[0];
                }
                else
                {
                    mSlideWindow[i].pSprite = mWindowSpr[1];
                }

                mSlideWindow[i].mRange[0] = mSlideWindow[i].pSprite.GetTileWidth(0);
                mSlideWindow[i].mRange[1] = mSlideWindow[i].pSprite.GetTileHeight(0);
                mSlideWindow[i].mScale = 1.0f;
                if (i < 3)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 59 + 130 * i;
                    mSlideWindow[i].mPos.Y = (mSlideWindow[i].mRange[1] / 2) + 76;
                }
                else if (i < 6)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 59 + 130 * (i - 3);
                    mSlideWindow[i].mPos.Y = (mSlideWindow[i].mRange[1] / 2) + 306;
                }
                else if (i < 9)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 529 + 130 * (i - 6);
                    mSlideWindow[i].mPos.Y = (mSlideWindow[i].mRange[1] / 2) + 76;
                }
                else if (i < 12)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 529 + 130 * (i - 9);
                    mSlideWindow[i].mPos.Y = (mSlideWindow[i].mRange[1] / 2) + 306;
                }
                mSlideWindow[i].Zdepth = 0.1004f;

                // Slide-layer art is only created for slots whose flag for ids 0 to 11 is set;
                // other entries stay null until SetSlideSprite needs them.
                if (CSaveData.mItemComp[i])
                {
                    mSlideItemTable[i] = new BaseSprite();
                    // Art here comes from ids i + 12, and its corner is 12 pixels right of the
                    // frame (71 vs 59), 5 further than in the main layer.
                    mSlideItemTable[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[i + 12]]);
                    mSlideItemTable[i].mCol = GalleryItemList.mTexPos[i + 12][0];
                    mSlideItemTable[i].mRow = GalleryItemList.mTexPos[i + 12][1];
                    mSlideItemTable[i].mRange[0] = mSlideItemTable[i].pSprite.GetTileWidth(0);
                    mSlideItemTable[i].mRange[1] = mSlideItemTable[i].pSprite.GetTileHeight(0);
                    mSlideItemTable[i].mScale = 0.5f;
                    if (i < 3)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 71 + 130 * i;
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 82;
                    }
                    else if (i < 6)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 71 + 130 * (i - 3);
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 312;
                    }
                    else if (i < 9)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 541 + 130 * (i - 6);
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 82;
                    }
                    else if (i < 12)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 541 + 130 * (i - 9);
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 312;
                    }
                    mSlideItemTable[i].Zdepth = 0.1003f;

                }
            }

            // Badges are drawn at half scale, with their left edge 5 pixels left of the frame and
            // 40 pixels above the frame's top.
            for (int i = 0; i < 12; i++)
            {
                mNewItem[i] = new BaseSprite();
                mNewItem[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("new.png");
                mNewItem[i].mRange[0] = mNewItem[i].pSprite.GetTileWidth(0);
                mNewItem[i].mRange[1] = mNewItem[i].pSprite.GetTileHeight(0);
                mNewItem[i].mScale = 0.5f;
                mNewItem[i].mCol = 0;
                mNewItem[i].mPos.X = 0;
                mNewItem[i].mPos.Y = 0;
                mNewItem[i].Zdepth = 0.1f;
                if (i < 3)
                {
                    mNewItem[i].mPos.X = mNewItem[i].mRange[0] / 2 + 54 + 130 * i;
                    mNewItem[i].mPos.Y = (mNewItem[i].mRange[1] / 2) + 76 - 40;
                }
                else if (i < 6)
                {
                    mNewItem[i].mPos.X = (mNewItem[i].mRange[0] / 2) + 54 + 130 * (i - 3);
                    mNewItem[i].mPos.Y = (mNewItem[i].mRange[1] / 2) + 306 - 40;
                }
                else if (i < 9)
                {
                    mNewItem[i].mPos.X = (mNewItem[i].mRange[0] / 2) + 524 + 130 * (i - 6);
                    mNewItem[i].mPos.Y = (mNewItem[i].mRange[1] / 2) + 76 - 40;
                }
                else if (i < 12)
                {
                    mNewItem[i].mPos.X = (mNewItem[i].mRange[0] / 2) + 524 + 130 * (i - 9);
                    mNewItem[i].mPos.Y = (mNewItem[i].mRange[1] / 2) + 306 - 40;
                }

            }

            /// テーマ
            mThemeSprite = new BaseSprite();
            mThemeSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_theme.png");
            mThemeSprite.mRange[0] = mThemeSprite.pSprite.GetTileWidth(0);
            mThemeSprite.mRange[1] = mThemeSprite.pSprite.GetTileHeight(0);
            mThemeSprite.mScale = 1.0f;
            mThemeSprite.mCol = 0;
            // The theme banner's corner is at (260, 220); the slide copy sits 30 pixels lower, at
            // 250.
            mThemeSprite.mPos.X = (mThemeSprite.mRange[0] / 2) + 260;
            mThemeSprite.mPos.Y = (mThemeSprite.mRange[1] / 2) + 220;
            mThemeSprite.Zdepth = 0.11f;

            mThemeSlideSprite = new BaseSprite();
            mThemeSlideSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_theme.png");
            mThemeSlideSprite.mRange[0] = mThemeSlideSprite.pSprite.GetTileWidth(0);
            mThemeSlideSprite.mRange[1] = mThemeSlideSprite.pSprite.GetTileHeight(0);
            mThemeSlideSprite.mScale = 1.0f;
            mThemeSlideSprite.mCol = 0;
            mThemeSlideSprite.mPos.X = (mThemeSlideSprite.mRange[0] / 2) + 260;
            mThemeSlideSprite.mPos.Y = (mThemeSlideSprite.mRange[1] / 2) + 250;
            mThemeSlideSprite.Zdepth = 0.1002f;

            /// ページ数
            mPageNum[0] = new CGUI_Button();
            // On this build, the 10-pixel shift is applied after scaling by mDispMag; PageChange
            // builds the same button without it.
            width = (ElravoApp.mpInstance.mStgWidth) * ElravoApp.mpInstance.mDispMag - 10;
            height = (21) * ElravoApp.mpInstance.mDispMag;
            // Source cell x 20 to 40; SetPage and PageChange use 20 + page * 20. Since the count
            // digits below use d * 20 on the same strip, page p shows cell p + 1, so the displayed
            // number is one-based.
            rect = new Pyg_RectF(20, 0, 40, 50);
            dispRect = new Pyg_RectF(width, height, width + (rect.Width) * ElravoApp.mpInstance.mDispMag, height + (rect.Height) * ElravoApp.mpInstance.mDispMag);
            mPageNum[0].Create("g_num.png", rect, dispRect);
            mPageNum[0].IsEnabled = true;
            mPageNum[0].SetZDepth(0.1003f);
            mPageNum[0].SetMaxScale(1.0f);


            // The collected count is read once here; the digits are not rebuilt elsewhere in this
            // class.
            int cnt = CSaveData.ItemCount();

            for (int i = 0; i < 5; i++)
            {
                mItemNum[i] = new CGUI_Button();
                if (i == 0)
                {
                    // Integer division picks the tens digit: a count of 37 uses cell x 60 to 80
                    // for 3, and the ones digit uses x 140 to 160 for 7. A count of 100 or more
                    // gives a tens cell at x 200 or beyond.
                    rect = new Pyg_RectF((cnt / 10) * 20, 0, 20 + (cnt / 10) * 20, 50);
                    width = 748;
                    height = 471;
                }
                else if (i == 1)
                {
                    width = 770;
                    height = 471;
                    rect = new Pyg_RectF((cnt % 10) * 20, 0, 20 + (cnt % 10) * 20, 50);
                }
                else if (i == 2)
                {
                    // The last three cells are fixed glyphs at design x 800, 830 and 852; all five
                    // share y 471.
                    width = 800;
                    height = 471;
                    rect = new Pyg_RectF(200, 0, 220, 50);
                }
                else if (i == 3)
                {
                    width = 830;
                    height = 471;
                    rect = new Pyg_RectF(120, 0, 140, 50);
                }
                else if (i == 4)
                {
                    width = 852;
                    height = 471;
                    rect = new Pyg_RectF(0, 0, 20, 50);
                }
                // Design coordinates become display pixels here, the same as for the other
                // buttons.
                width = (width) * ElravoApp.mpInstance.mDispMag;
                height = (height) * ElravoApp.mpInstance.mDispMag;
                dispRect = new Pyg_RectF(width, height, width + (rect.Width) * 1.0f * ElravoApp.mpInstance.mDispMag, height + (rect.Height) * 1.0f * ElravoApp.mpInstance.mDispMag);
                mItemNum[i].Create("g_num.png", rect, dispRect);
                mItemNum[i].IsEnabled = true;
                mItemNum[i].SetZDepth(0.1007f);
                mItemNum[i].SetMaxScale(1.0f);
            }


            mDetail = new BaseSprite();
            mDetail.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_detail.png");
            mDetail.mRange[0] = mDetail.pSprite.GetTileWidth(0);
            mDetail.mRange[1] = mDetail.pSprite.GetTileHeight(0);
            mDetail.mScale = 1.0f;
            mDetail.mCol = 0;
            // The detail background's corner is at (164, 83); mItem is placed 73 right and 104
            // down from that corner.
            mDetail.mPos.X = (mDetail.mRange[0] / 2) + 164;
            mDetail.mPos.Y = (mDetail.mRange[1] / 2) + 83;
            mDetail.Zdepth = 0.1002f;

            mDetailWin = new CGUI_Button();
            rect = new Pyg_RectF(0, 0, 666, 414);
            // Centres the 666x414 image: 333 and 207 are half its width and height, with a
            // 14-pixel shift to the right.
            width = (ElravoApp.mpInstance.mStgWidth - 333 + 14) * ElravoApp.mpInstance.mDispMag;
            height = (ElravoApp.mpInstance.mDrawHeight / 2 - 207) * ElravoApp.mpInstance.mDispMag;
            dispRect = new Pyg_RectF(width, height, width + (rect.Width) * ElravoApp.mpInstance.mDispMag, height + (rect.Height) * ElravoApp.mpInstance.mDispMag);
            mDetailWin.Create("g_detail.png", rect, dispRect);
            // Created disabled; it is still updated and rendered whenever IsDetail is true.
            mDetailWin.IsEnabled = false;
            mDetailWin.SetZDepth(0.1002f);
            mDetailWin.SetMaxScale(1.0f);

            // 中身1
            mItem = new BaseSprite();
            // A placeholder sheet; SetDitail repoints the texture and cell for the chosen item
            // before the detail view needs it.
            mItem.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_item1.png");
            mItem.mRange[0] = mItem.pSprite.GetTileWidth(0);
            mItem.mRange[1] = mItem.pSprite.GetTileHeight(0);
            mItem.mCol = 0;
            mItem.mScale = 1.0f;
            mItem.mPos.X = (mItem.mRange[0] / 2) + 164 + 73;
            mItem.mPos.Y = (mItem.mRange[1] / 2) + 83 + 104;
            mItem.Zdepth = 0.1001f;

            for (int i = 0; i < 5; i++)
            {
                mBtnPage[i] = new BaseSprite();
                mBtnPage[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("sh_base_2.png");
                mBtnPage[i].mRange[0] = mBtnPage[i].pSprite.GetTileWidth(0);
                mBtnPage[i].mRange[1] = mBtnPage[i].pSprite.GetTileHeight(0);
                mBtnPage[i].mScale = 1.0f;
                mBtnPage[i].mCol = 0;
                // Row 1 marks page 0 as current, to match mPageNo after Initialize.
                if (i == 0)
                {
                    mBtnPage[i].mRow = 1;
                }

                // Indicators are 120 apart from mStgWidth - 300; for example, i = 4 sits at
                // mStgWidth + 180, at y 500.
                mBtnPage[i].mPos.X = ElravoApp.mpInstance.mStgWidth - 300 + 120 * i;
                mBtnPage[i].mPos.Y = 500;
                mBtnPage[i].Zdepth = 0.1f;
            }

            ////////////////////////////////////////////

            for (int i = 0; i < 60; i++)
            {
                mItemNameStr[i] = new string[2];
                mItemNameStr[i][0] = "";
                mItemNameStr[i][1] = "";
                mDetailInfoStr[i] = new string[3];
                mDetailInfoStr[i][0] = "";
                mDetailInfoStr[i][1] = "";
                mDetailInfoStr[i][2] = "";
            }

            // Caption centres step by 130, matching the column pitch, and the right block starts
            // 470 further, the same gap as between frame edges 59 and 529.
            mItemNamePos[0][0] = 110;
            mItemNamePos[1][0] = 240;
            mItemNamePos[2][0] = 370;
            mItemNamePos[3][0] = 110;
            mItemNamePos[4][0] = 240;
            mItemNamePos[5][0] = 370;
            mItemNamePos[6][0] = 580;
            mItemNamePos[7][0] = 710;
            mItemNamePos[8][0] = 840;
            mItemNamePos[9][0] = 580;
            mItemNamePos[10][0] = 710;
            mItemNamePos[11][0] = 840;

            // Names are indexed by item id; their padding spaces are part of the Length that
            // Update uses to centre them.
            mDetailNameStr[0] = " Dwarf's keyholder ";
            mDetailNameStr[1] = " Fake black unique pen holder ";
            mDetailNameStr[2] = " Mr Linly's Book Cover ";
            mDetailNameStr[3] = " Steamy Steamy Chicken Coin Holder ";
            mDetailNameStr[4] = " This wonderful Bento packaging ";
            mDetailNameStr[5] = " Fake Daphnia Paperweight ";
            mDetailNameStr[6] = " Towel of hard Manufacture ";
            mDetailNameStr[7] = " Bababear the amulet with too much blessing ";
            mDetailNameStr[8] = " zenvoTor Cap ";
            mDetailNameStr[9] = "  Shock!iTA-SHOCK";
            mDetailNameStr[10] = " zenvoTor Paper Bag ";

            // A two-line name: Length counts both lines, the newline and the padding, so the
            // centring shift is far too large, and a large X offset (700 here) and a Y offset of
            // -20 place the block by hand.
            mDetailNameStr[11] = "                     Braranix's Masterpiece. \nThe Deer and The Tree like a musical instrument ";
            mDetailNameOfsX[11] = 700;
            mDetailNameOfsY[11] = -20;
            mDetailNameStr[12] = " Old Braranix Cup ";
            mDetailNameStr[13] = " Braranix's small plate of Cat \n  Feeling Mouse enclosed ";
            mDetailNameOfsX[13] = 420;
            mDetailNameOfsY[13] = -20;
            mDetailNameStr[14] = " Second Braranix Cup with distorded Ears ";
            mDetailNameStr[15] = " Braranix's Small Plate of the Fisherman and Fish ";
            mDetailNameStr[16] = " Assorted Braranix Cup ";
            mDetailNameStr[17] = " Kind to Mother Tea Pot ";
            mDetailNameStr[18] = " Braranix Complete Coffee Cup ";
            mDetailNameStr[19] = " Messy GulpGulp Cup   ";
            mDetailNameStr[20] = " Braranix's Red Lacquered Cup ";
            mDetailNameStr[21] = " Braranix's Cup Second Form Scary Face ";

            mDetailNameStr[22] = " Bird Shaped, Nest Shaped, \n Finally Something Tea Set   ";
            mDetailNameOfsX[22] = 460;
            mDetailNameOfsY[22] = -20;
            mDetailNameStr[23] = " Tea Set of Chaki-Chaki Tokyoite Birdy   ";
            mDetailNameStr[24] = " The Book of zenvoTor Star's \n  System of Star's of System  ";
            mDetailNameOfsX[24] = 480;
            mDetailNameOfsY[24] = -20;
            mDetailNameStr[25] = " zenvoTor Braranix Keyboard ";
            mDetailNameStr[26] = " Walking Cat's Bag ";
            mDetailNameStr[27] = " The zenvoTor's sutra reciting wheel ";
            mDetailNameStr[28] = " Fake Black Rabbit Key Holder ";
            mDetailNameStr[29] = " Lama from zenvoTor's Ballad Drama ";
            mDetailNameStr[30] = " Dog Sewing Machine ";
            mDetailNameStr[31] = " Professor Lama Stone ";
            mDetailNameStr[32] = " Professor Bird Stone ";
            mDetailNameStr[33] = " Braranix Mac ";
            mDetailNameStr[34] = " zenvoTor Talisman  ";
            mDetailNameStr[35] = " Absolute Worst Cormorant-Fishing Pen Holder ";
            mDetailNameStr[36] = " zenvoTor Island's LaMoai ";
            mDetailNameStr[37] = " Braranix-Jinn Lamp's ImiTAtion ";
            mDetailNameStr[38] = " Rasshi from the zenvoTor-Lake ";
            mDetailNameStr[39] = " Rajo's Ping-pong Service ";

            mDetailNameStr[40] = " Princess Braranix-Mermaid \n from It-Andersen Fairytale  ";
            mDetailNameOfsX[40] = 460;
            mDetailNameOfsY[40] = -20;
            mDetailNameStr[41] = " iTA-bottle-snake ";
            mDetailNameStr[42] = " Mount Rashole's iTA-co shaman Systems  ";
            mDetailNameStr[43] = " Telephone Shinx ";
            mDetailNameStr[44] = " Unidentified Flying Creator R・S・O ";
            mDetailNameStr[45] = " Rashota's Orochi ";
            mDetailNameStr[46] = " Braranix on a Violin with Braranix on the Violin    ";
            mDetailNameStr[47] = " My Neighbor Rashoro ";
            mDetailNameStr[48] = " Elravo Key Holder ";
            mDetailNameStr[49] = " Elravo Daphnia ";
            mDetailNameStr[50] = " Elravo from the Difficult moon ";
            mDetailNameStr[51] = " Elravo Bag ";
            mDetailNameStr[52] = " Hanada Elravo ";
            mDetailNameStr[53] = " The Prince, the Braranix, and the Elravo ";
            mDetailNameStr[54] = " Bird Carrying Heavy Chains ";

            mDetailNameStr[55] = " Party Horn feared by the Frog \n       who breathes Bidoro ";
            mDetailNameOfsX[55] = 460;
            mDetailNameOfsY[55] = -20;
            mDetailNameStr[56] = " Unbyed Doll ";
            mDetailNameStr[57] = "                   I told my Feelings, \nfor the guy who looks like a Bird, to the Bird   ";
            mDetailNameOfsX[57] = 700;
            mDetailNameOfsY[57] = -20;
            mDetailNameStr[58] = " A Nun who got a second helping of Soup ";
            mDetailNameStr[59] = " Honey Industry's Big Harvest is in a Bad Mood ";

            // X corrections for the single-line names; with the two-line entries above, every id
            // from 0 to 59 has one.
            mDetailNameOfsX[0] = 90;
            mDetailNameOfsX[1] = 150;
            mDetailNameOfsX[2] = 120;
            mDetailNameOfsX[3] = 150;
            mDetailNameOfsX[4] = 150;
            mDetailNameOfsX[5] = 130;
            mDetailNameOfsX[6] = 130;
            mDetailNameOfsX[7] = 190;
            mDetailNameOfsX[8] = 70;
            mDetailNameOfsX[9] = 70;
            mDetailNameOfsX[10] = 90;

            mDetailNameOfsX[12] = 70;
            mDetailNameOfsX[14] = 170;
            mDetailNameOfsX[15] = 220;
            mDetailNameOfsX[16] = 90;
            mDetailNameOfsX[17] = 110;
            mDetailNameOfsX[18] = 110;
            mDetailNameOfsX[19] = 110;
            mDetailNameOfsX[20] = 120;
            mDetailNameOfsX[21] = 140;

            mDetailNameOfsX[23] = 220;
            mDetailNameOfsX[25] = 110;
            mDetailNameOfsX[26] = 90;
            mDetailNameOfsX[27] = 190;
            mDetailNameOfsX[28] = 150;
            mDetailNameOfsX[29] = 170;
            mDetailNameOfsX[30] = 80;
            mDetailNameOfsX[31] = 110;
            mDetailNameOfsX[32] = 110;
            mDetailNameOfsX[33] = 40;
            mDetailNameOfsX[34] = 100;
            mDetailNameOfsX[35] = 190;
            mDetailNameOfsX[36] = 130;
            mDetailNameOfsX[37] = 140;
            mDetailNameOfsX[38] = 150;
            mDetailNameOfsX[39] = 130;

            mDetailNameOfsX[41] = 100;
            mDetailNameOfsX[42] = 150;
            mDetailNameOfsX[43] = 80;
            mDetailNameOfsX[44] = 150;
            mDetailNameOfsX[45] = 90;
            mDetailNameOfsX[46] = 230;
            mDetailNameOfsX[47] = 110;
            mDetailNameOfsX[48] = 80;
            mDetailNameOfsX[49] = 60;
            mDetailNameOfsX[50] = 160;
            mDetailNameOfsX[51] = 30;
            mDetailNameOfsX[52] = 60;
            mDetailNameOfsX[53] = 160;
            mDetailNameOfsX[54] = 120;

            mDetailNameOfsX[56] = 60;
            mDetailNameOfsX[58] = 170;
            mDetailNameOfsX[59] = 220;

            // Id 30 is the only entry shifted vertically; its third description string contains a
            // blank line, so the whole block is lifted 10 pixels.
            mDetailOfsY[30] = -10;

            // Three description lines per id; an empty string leaves that line blank, as with the
            // third line of ids 18, 40 and 47.
            SetDetailInfo(0, "Difficult books make me sleepy.", "Oh look! A dwarf is popping in", "and out of my peripheral vision.");
            SetDetailInfo(1, "Fake black pen holder with a fake ", "black rabbit who holds a unique ", "pen with great effort.");
            SetDetailInfo(2, "Even with child's book,", "if using Mr Linly's book cover,", "will look like a difficult book.");
            SetDetailInfo(3, "A chicken cooked with several ", "tens of spicies is so soft, it changes ", "shape when you put coins in.");
            SetDetailInfo(4, "I want you to read the", "love message written with food.", "I'm a bit shy, but take my love attack!");
            SetDetailInfo(5, "We call everything we don't know ", "how to use a paperweight.", "It's heavy, but a daphnia is small.");
            SetDetailInfo(6, "with a towel made to remember ", "the times of manual labor,I wipe off ", "my sweat. Oh wait, manual labor!");
            SetDetailInfo(7, "Elravo's ex-master Bababear's ", "amulet. It grants any wish.", "Granting exactly what you wish for.");
            SetDetailInfo(8, "Relatively well made goods. ", "There were Fake Rabbit and Elravo ", "motives but I can't find them.");
            SetDetailInfo(9, "All Braranix Comic's characters ", "can tell the time but it's ", "too confusing to be readable.");
            SetDetailInfo(10, "zenvoTor which is particular ", "about all the details is also ", "attempting paper bags!");

            SetDetailInfo(11, "The surreal, cute artist Braranix's", "fantastic drawing. He's really", "amazing when he wants to be, right?!");
            SetDetailInfo(12, "Nobody has seen it. Somebody  ", "has made it. Sombody ordered it.", "Nobody sent it.");
            SetDetailInfo(13, "Inside a cat shaped (really?)", "small plate is what a Cat wants ", "most. A mouse, of course.");
            SetDetailInfo(14, "The 2nd attempt came out better,", "with no more mistakes,", "but this face is so scary, why ?");
            SetDetailInfo(15, "The Fisherman is looking kindly ", "the surface of water. Is today okay?", "The Fish comes quitely.");
            SetDetailInfo(16, "I put ３ of the first form in piles.", "Looks like something from", "a Miyazaki Movie. Copycat!");
            SetDetailInfo(17, "You can take off the Wig ", "Cap and put Tea inside. ", "Give it to Mom.");
            SetDetailInfo(18, "Nosferatu holding a milk pot.", "There are sugar cubes in the body.", "");
            SetDetailInfo(19, "You can gulp down alchohol!", "Half may spill on the floor,", "but maybe thats more healthy!");
            SetDetailInfo(20, "It's a red lacquered cup,", "with a glazed interior.", "Oh, such a pain to make!");
            SetDetailInfo(21, "Isn't it too twisted even", "for being hand-made.", "Oh my!... Another Scary Face!");

            SetDetailInfo(22, "I didn't just put together failed ", "Tea Set. Why are you ", "always thinking in that way!");
            SetDetailInfo(23, "Hey Yo! Wanna see me mad? ", "I said it's a Tea Set! You can ", "do it right... Say Chaki-Chaki!");
            SetDetailInfo(24, "The Holy Tome where is inscribed", "all of the History of zenvoTor System.", "The picture is Braranix of course.");
            SetDetailInfo(25, "I played payed too much with the ", "art style, the buttons are now", "unreadable and need Blind Touch.");
            SetDetailInfo(26, "Stylish Leather Bag with a Cat.", "The major piece in Braranix", "Production's Puppet Bag Series.");
            SetDetailInfo(27, "Focusing on a Blessing ", "Sutra Powered Mani-Car,", "I made it Electric.");
            SetDetailInfo(28, "In the end, what was that Fake", "Black Rabbit? Some strange creature", "appearing in zenvoTor Games?");
            SetDetailInfo(29, "The Main Actor of zenvoTor's ", "Ballad Drama is a Human. But look, ", "he wears an zenvoTor Sweater!");
            SetDetailInfo(30, "From Legend of South ", "Sewing Machine's Country. ", "It's a Legendary Dog \n\nSewing Machine who defends Dogs.");
            SetDetailInfo(31, "Mother Nature is amazing.", "What a great pattern for a lama.", "All I did was pick it up off the ground.");
            SetDetailInfo(32, "Mother Nature is amazing.", "What a great pattern for a bird.", "All I did was pick it up off the ground.");
            SetDetailInfo(33, "I made a Daruma Puppet from", "zenvoTor Life Full of Ups and Downs.", "It uses a nostalgic Mac color.");
            SetDetailInfo(34, "The Talisman is a protective charm.", "It's pretty creepy, so it can", "probably protect from Demons.");
            SetDetailInfo(35, "I made a cormorant-fishing game,", "then made this pen holder to", "commemorate it. It can hold 3 pens.");
            SetDetailInfo(36, "An ancient stone civilization", "was discovered from zenvoTor Island,", "Easter Island's little brother.");
            SetDetailInfo(37, "It's said that there is a spirit in", "the lamp, so I gave it a rub to check.", "And... it became warm!");
            SetDetailInfo(38, "A dragon with a long neck is in the", "zenvoTor-Lake! The legend was true.", "That night I saw it.");
            SetDetailInfo(39, "You get the joke? From Miyazaki,", "haha! Rajo is looking at the Black Cat.", "The cat is ignoring him.");

            SetDetailInfo(40, "Mr. Hermit Crab! Shoud I get back", "to the Braranix Fish Industry?", "");
            SetDetailInfo(41, "1,000,000 for the first guy", "who finds an iTA-bottle-snake!", "Everyone in complete uproar!");
            SetDetailInfo(42, "Best not to ask questions to Mount", "Rashole's iTA-co shaman. He always", "says it's cold, and he needs a toilet.");
            SetDetailInfo(43, "Victim of a cruel invader who put ", "the receiver on upside-down. ", "He's okay now though.");
            SetDetailInfo(44, "It was a night close to a deadline. ", "There was a shining object in the sky.", "It turns and flies away.");
            SetDetailInfo(45, "We let down our guard because", "it looks like a Nameco. But even ", "heroes can't run away from him.");
            SetDetailInfo(46, "There is always a Violin ", "Braranix on the top of a Violin Braranix.", "Quite thankful.");
            SetDetailInfo(47, "Rashoro, the same Rashoro Next-Door.", "Trust me, it's completely original.", "");
            SetDetailInfo(48, "Cute Elravo key holder.", "Yes, I said it's cute! It's not scary.", "Absolutely no kids cry because of it.");
            SetDetailInfo(49, "Elravo is becoming a Daphnia? ", "Mixing Elravo's popularity with", "False Daphnia's... lead to nowhere.");
            SetDetailInfo(50, "zenvoTor's 7th Goodies Shop. ", "Moon Shaped Hand-Maid Elravo. ", "An air of roughness.");
            SetDetailInfo(51, "A bag with a zipper on the back. ", "Can't put anything inside it! ", "It's an zenvoTor's status symbol.");
            SetDetailInfo(52, "An artistic Elravo toy made ", "by Hanada Sayo.", "Something bit his ears but he's strong!");
            SetDetailInfo(53, "A Dog God who appears in a Game ", "vent and Dances. It's said that ", "there is a Handsome Genius inside.");
            SetDetailInfo(54, "A bird which was bound in chains,", "but who didn't stop it", "from flapping its wings.");

            SetDetailInfo(55, "He was a frog paralyzed by", "negative thinking. But this", "time he will truly give it a play.");
            SetDetailInfo(56, "I'm the one who will stay until", "the very end with my lonely master", "who created me. I've decided.");
            SetDetailInfo(57, "Anyway, ", "I made up my mind on that day.", " ");
            SetDetailInfo(58, "God please forgive me! ", "It wasn't very good. Please punish", "me by giving me more food. Amen!");
            SetDetailInfo(59, "Is it good to sell well?", "Is it good to make others happy? ", "It's so heavy to carry.");



            // The ready state, which later changes only to 3 through the close pulse or
            // ButtonPush.
            mState = 2;

            // Sets shared UI alpha and a black colour for the Pyg_Text calls that Update makes in
            // the detail view.
            UIManager.mpInstance.mGLinkAlpha = 1.0f;
            Pyg_Text.SetTextColor(0, 0, 0);
            IsDetail = false;

        }

        /// <summary>
        /// Releases the background, the detail close button, the digits, the detail window and the
        /// large item, plus the four slot sprites for each slot whose flag for ids 0 to 11 is set,
        /// and nulls each reference.
        /// </summary>
        public void Destroy()
        {
            mBg.Destroy();
            mBg = null;

            mCloseDetail.Destroy();
            mCloseDetail = null;

            for (int i = 0; i < 12; i++)
            {
                if (CSaveData.mItemComp[i])
                {
                    mWindow[i].Destroy();
                    mItemTable[i].Destroy();
                    mSlideWindow[i].Destroy();
                    mSlideItemTable[i].Destroy();
                    mWindow[i] = null;
                    mItemTable[i] = null;
                    mSlideWindow[i] = null;
                    mSlideItemTable[i] = null;
                }
            }

            mPageNum[0].Destroy();
            mPageNum[0] = null;

            for (int i = 0; i < 5; i++)
            {
                mItemNum[i].Destroy();
                mItemNum[i] = null;
            }

            mDetailWin.Destroy();
            mDetailWin = null;
            mItem.Destroy();
            mItem = null;
        }

        /// <summary>
        /// Called every frame: it calls Update on the sprites that should show for the current mode
        /// and, in the detail view, draws the name and description text.
        /// </summary>
        public void Update()
        {
            /// 背景
            mBg.Update();

            // The slide layer is only processed while a slide runs, and every part of it takes the
            // same mSlideX offset.
            if (mSlideStep != 0)
            {
                mSlideBg.OfsX = mSlideX;
                mSlideBg.Update();

                mThemeSlideSprite.OfsX = mSlideX;
                mThemeSlideSprite.Update();
            }

            /// テーマ
            mThemeSprite.Update();

            for (int i = 0; i < 12; i++)
            {
                /// アイテム欄
                mWindow[i].Update();

                /// アイテム画像
                if (CSaveData.mItemComp[i + (mPageNo * 12)])
                {
                    if (mItemTable[i] != null)
                    {
                        mItemTable[i].Update();
                    }

                    /// NEW
                    if (IsDetail == false && CSaveData.mItemLook[i + (mPageNo * 12)] == false)
                    {
                        mNewItem[i].Update();
                    }
                }

                if (mSlideStep != 0)
                {
                    mSlideWindow[i].OfsX = mSlideX;
                    mSlideWindow[i].Update();

                    // Slide-layer art is keyed by the page stored in mThemeSlideSprite.mRow, which
                    // SetSlideSprite sets, not by mPageNo.
                    if (mSlideItemTable[i] != null && CSaveData.mItemComp[i + (mThemeSlideSprite.mRow * 12)])
                    {
                        mSlideItemTable[i].OfsX = mSlideX;
                        mSlideItemTable[i].Update();
                    }
                }
            }

            if (IsDetail == true)
            {
                mItem.Update();

                // Centres the name by 11 pixels per character around mStgWidth, then adds the
                // per-id correction; for example, a 20-character name with an offset of 150 starts
                // at mStgWidth - 220 + 150.
                Pyg_Text.DrawStaticText((float)(ElravoApp.mpInstance.mStgWidth - (mDetailNameStr[mDitailNum + (mPageNo * 12)].Length * 22 / 2) + (mDetailNameOfsX[mDitailNum + (mPageNo * 12)])), (float)(110 + (mDetailNameOfsY[mDitailNum + (mPageNo * 12)])), 30, mDetailNameStr[mDitailNum + (mPageNo * 12)], 1.0f);
                // The three description lines start at mStgWidth - 20, at y 219, 262 and 305 (43
                // apart), plus the id's vertical shift.
                Pyg_Text.DrawStaticText((float)(ElravoApp.mpInstance.mStgWidth - 20), (float)(219 + (mDetailOfsY[mDitailNum + (mPageNo * 12)])), 20, mDetailInfoStr[mDitailNum + (mPageNo * 12)][0], 1.0f);
                Pyg_Text.DrawStaticText((float)(ElravoApp.mpInstance.mStgWidth - 20), (float)(262 + (mDetailOfsY[mDitailNum + (mPageNo * 12)])), 20, mDetailInfoStr[mDitailNum + (mPageNo * 12)][1], 1.0f);
                Pyg_Text.DrawStaticText((float)(ElravoApp.mpInstance.mStgWidth - 20), (float)(305 + (mDetailOfsY[mDitailNum + (mPageNo * 12)])), 20, mDetailInfoStr[mDitailNum + (mPageNo * 12)][2], 1.0f);

            }
            else
            {
                // Page indicators are hidden while the detail view is open.
                for (int i = 0; i < 5; i++)
                {
                    mBtnPage[i].Update();
                }
            }

            /// 閉じる
            if (mCloseStep == 1)
            {
                // Step 1 grows the close sprite until it passes 1.8; the scale is then clamped so
                // step 2 starts from exactly 1.8.
                mCloseScale += 0.20f;
                if (mCloseScale > 1.8f)
                {
                    mCloseScale = 1.8f;
                    mCloseStep++;
                }
            }
            else if (mCloseStep == 2)
            {
                mCloseScale -= 0.10f;
                // When the shrink passes 1.0, the scale is reset and the step cleared, and only
                // then is mState set to 3, so the pulse finishes before the screen reports it is
                // closing.
                if (mCloseScale < 1.0f)
                {
                    mCloseScale = 1.0f;
                    mCloseStep = 0;

                    mState = 3;
                }
            }

            // The close sprite is hidden during a slide; otherwise its scale follows mCloseScale
            // each frame.
            if (mSlideStep == 0)
            {
                mCloseSprite.mScale = mCloseScale;
                mCloseSprite.Update();
            }

        }

        /// <summary>
        /// Refreshes the buttons at full alpha each frame; nothing here runs during a slide, and
        /// the detail buttons only run while IsDetail is true.
        /// </summary>
        public void UpdateBtn()
        {
            if (mSlideStep != 0)
                return;

            mPageNum[0].SetAlphaFade(1.0f);
            mPageNum[0].Update(1.0f);

            for (int i = 0; i < 5; i++)
            {
                mItemNum[i].SetAlphaFade(1.0f);
                mItemNum[i].Update(1.0f);
            }

            if (IsDetail == true)
            {
                mDetailWin.SetAlphaFade(1.0f);
                mDetailWin.Update(1.0f);
                mCloseDetail.SetAlphaFade(1.0f);
                mCloseDetail.Update(1.0f);
            }
        }

        /// <summary>
        /// Draws only the buttons; sprites are handled in Update. It uses the same slide and detail
        /// gating as UpdateBtn.
        /// </summary>
        public void Render()
        {
            if (mSlideStep != 0)
                return;

            mPageNum[0].Render();

            for (int i = 0; i < 5; i++)
            {
                mItemNum[i].Render();
            }

            if (IsDetail == true)
            {
                mDetailWin.Render();
                mCloseDetail.Render();
            }
        }

        /// <summary>
        /// Touch-up callback for buttons registered with SetCustomTouchUp; any press disables
        /// mCloseDetail, and only index 2 changes the state.
        /// </summary>
        public void ButtonPush(Vector2 v2Start, Vector2 v2Final, int index)
        {
            System.Console.WriteLine("Push Gallery Btn");

            mCloseDetail.IsEnabled = false;
            switch (index)
            {
                case 2:
                    // キャンセル
                    mState = 3;
                    break;

                default:
                    break;
            }
        }

        #region my_method....

        /// <summary>
        /// とじるボタンを押したときの処理
        /// </summary>
        public void PushClose()
        {
            mCloseStep = 1;
        }

        /// <summary>
        /// ページナンバー設定
        /// 数字の座標切り取り切り替え用
        /// </summary>
        /// <param name="page"></param>
        public void SetPage(int page)
        {
            SetSprite(page);

            if (page > 0)
            {
                SetSlideSprite(page - 1);
            }

            // Set after SetSprite and SetSlideSprite, which take the page as a parameter and do
            // not read mPageNo.
            mPageNo = page;

            float width = 16.0f;
            float height = 18.0f;
            Pyg_RectF rect, dispRect;

            mPageNum[0] = new CGUI_Button();
            width = (ElravoApp.mpInstance.mStgWidth) * ElravoApp.mpInstance.mDispMag - 10;
            height = (21) * ElravoApp.mpInstance.mDispMag;
            // Picks source cell 20 + page * 20; for example, page 2 uses x 60 to 80. The new
            // button is created disabled.
            rect = new Pyg_RectF(20 + mPageNo * 20, 0, 40 + mPageNo * 20, 50);
            dispRect = new Pyg_RectF(width, height, width + (rect.Width) * ElravoApp.mpInstance.mDispMag, height + (rect.Height) * ElravoApp.mpInstance.mDispMag);
            mPageNum[0].Create("g_num.png", rect, dispRect);
            mPageNum[0].IsEnabled = false;
            mPageNum[0].SetZDepth(0.1003f);
            mPageNum[0].SetMaxScale(1.0f);

            // Highlights the indicator at index page; a page of 5 or more leaves every indicator
            // at row 0.
            for (int i = 0; i < 5; i++)
            {
                mBtnPage[i].mRow = 0;

                if (i == page)
                {
                    mBtnPage[i].mRow = 1;
                }
            }

        }

        /// <summary>
        /// Starts a page slide in the given direction; it does nothing while the detail view is
        /// open, while a slide is already running, or while mSlideX is not yet 0.
        /// </summary>
        public void SetSlide(bool flg)
        {
            if (IsDetail)
            {
                return;
            }

            if (mSlideStep == 0)
            {
                if (flg)
                {
                    // Forward is allowed from pages 0..3. The main layer shows the next page, the
                    // slide layer the current one, and then the page number advances.
                    if (mSlideX == 0 && mPageNo < 4)
                    {
                        mSlideStep = 1;
                        SetSprite(mPageNo + 1);
                        SetSlideSprite(mPageNo);
                        PageChange(true);
                        return;
                    }
                }
                else
                {
                    // A backward slide from page 1 or later only sets the step and moves the slide
                    // layer to -960; it does not change mPageNo or the sprite pages itself.
                    if (mSlideX == 0 && mPageNo > 0)
                    {
                        mSlideStep = 2;
                        mSlideX = -960;
                    }
                }
            }
        }

        /// <summary>
        /// Moves mPageNo by one in the given direction, clamps it to 0..6 and rebuilds the page
        /// digit for the new page.
        /// </summary>
        public void PageChange(bool flg)
        {
            if (flg)
            {
                mPageNo++;
            }
            else
            {
                mPageNo--;
            }

            // The clamp keeps the digit cell in range even when this is called at either end.
            if (mPageNo < 0)
            {
                mPageNo = 0;
            }
            if (mPageNo >= 6)
            {
                mPageNo = 6;
            }

            float width = 16.0f;
            float height = 18.0f;
            Pyg_RectF rect, dispRect;
            mPageNum[0] = new CGUI_Button();
            // The X position here is mStgWidth * mDispMag with no 10-pixel shift, unlike
            // Initialize and SetPage.
            width = (ElravoApp.mpInstance.mStgWidth) * ElravoApp.mpInstance.mDispMag;
            height = (21) * ElravoApp.mpInstance.mDispMag;
            rect = new Pyg_RectF(20 + mPageNo * 20, 0, 40 + mPageNo * 20, 50);
            dispRect = new Pyg_RectF(width, height, width + (rect.Width) * ElravoApp.mpInstance.mDispMag, height + (rect.Height) * ElravoApp.mpInstance.mDispMag);
            mPageNum[0].Create("g_num.png", rect, dispRect);
            mPageNum[0].IsEnabled = false;
            mPageNum[0].SetZDepth(0.1003f);
            mPageNum[0].SetMaxScale(1.0f);
        }

        /// <summary>
        /// アイテム表示を切り替え
        /// </summary>
        /// <param name="num"></param>
        public void SetSprite(int num)
        {
            mThemeSprite.mRow = num;

            for (int i = 0; i < 12; i++)
            {
                /// かけちゃわぶ
                if (CSaveData.mItemComp[i + (num * 12)])
                {
                    // Frames are re-measured after the swap because the two frame textures can
                    // differ in size; Y is fixed per row, so only X is recomputed.
                    mWindow[i].pSprite = mWindowSpr[0];
                }
                else
                {
                    mWindow[i].pSprite = mWindowSpr[1];
                }

                mWindow[i].mRange[0] = mWindow[i].pSprite.GetTileWidth(0);
                mWindow[i].mRange[1] = mWindow[i].pSprite.GetTileHeight(0);

                if (i < 3)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 59 + 130 * i;
                }
                else if (i < 6)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 59 + 130 * (i - 3);
                }
                else if (i < 9)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 529 + 130 * (i - 6);
                }
                else if (i < 12)
                {
                    mWindow[i].mPos.X = (mWindow[i].mRange[0] / 2) + 529 + 130 * (i - 9);
                }

                /// アイテム
                if (CSaveData.mItemComp[i + (num * 12)])
                {
                    mItemTable[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[i + (num * 12)]]);
                    mItemTable[i].mCol = GalleryItemList.mTexPos[i + (num * 12)][0];
                    mItemTable[i].mRow = GalleryItemList.mTexPos[i + (num * 12)][1];
                    mItemTable[i].mRange[0] = mItemTable[i].pSprite.GetTileWidth(0);
                    mItemTable[i].mRange[1] = mItemTable[i].pSprite.GetTileHeight(0);
                    if (i < 3)
                    {
                        mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 66 + 130 * i;
                    }
                    else if (i < 6)
                    {
                        mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 66 + 130 * (i - 3);
                    }
                    else if (i < 9)
                    {
                        mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 536 + 130 * (i - 6);
                    }
                    else if (i < 12)
                    {
                        mItemTable[i].mPos.X = (mItemTable[i].mRange[0] / 4) + 536 + 130 * (i - 9);
                    }
                }
            }

        }

        /// <summary>
        /// Points the slide layer at page num. The item art, the frame and the collected checks
        /// all use ids num*12 + i.
        /// </summary>
        public void SetSlideSprite(int num)
        {
            mThemeSlideSprite.mRow = num;

            for (int i = 0; i < 12; i++)
            {
                /// かけちゃわぶ
                if (CSaveData.mItemComp[i + (num * 12)])
                {
                    mSlideWindow[i].pSprite = mWindowSpr[0];
                }
                else
                {
                    mSlideWindow[i].pSprite = mWindowSpr[1];
                }

                mSlideWindow[i].mRange[0] = mSlideWindow[i].pSprite.GetTileWidth(0);
                mSlideWindow[i].mRange[1] = mSlideWindow[i].pSprite.GetTileHeight(0);

                // Only X is recomputed for frames; their Y values come from Initialize and never
                // change.
                if (i < 3)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 59 + 130 * i;
                }
                else if (i < 6)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 59 + 130 * (i - 3);
                }
                else if (i < 9)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 529 + 130 * (i - 6);
                }
                else if (i < 12)
                {
                    mSlideWindow[i].mPos.X = (mSlideWindow[i].mRange[0] / 2) + 529 + 130 * (i - 9);
                }

                /// アイテム
                if (CSaveData.mItemComp[i + (num * 12)])
                {
                    // Initialize creates the slot's slide sprite only where the page-0 flag was
                    // set, so it is created here when missing.
                    if (mSlideItemTable[i] == null)
                    {
                        mSlideItemTable[i] = new BaseSprite();
                        mSlideItemTable[i].mScale = 0.5f;
                        mSlideItemTable[i].Zdepth = 0.1003f;
                    }
                    mSlideItemTable[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[i + (num * 12)]]);
                    mSlideItemTable[i].mCol = GalleryItemList.mTexPos[i + (num * 12)][0];
                    mSlideItemTable[i].mRow = GalleryItemList.mTexPos[i + (num * 12)][1];
                    mSlideItemTable[i].mRange[0] = mSlideItemTable[i].pSprite.GetTileWidth(0);
                    mSlideItemTable[i].mRange[1] = mSlideItemTable[i].pSprite.GetTileHeight(0);
                    if (i < 3)
                    {
                        // Y is set here as well, because a sprite created just above has no
                        // position yet.
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 71 + 130 * i;
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 82;
                    }
                    else if (i < 6)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 71 + 130 * (i - 3);
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 312;
                    }
                    else if (i < 9)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 541 + 130 * (i - 6);
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 82;
                    }
                    else if (i < 12)
                    {
                        mSlideItemTable[i].mPos.X = (mSlideItemTable[i].mRange[0] / 4) + 541 + 130 * (i - 9);
                        mSlideItemTable[i].mPos.Y = (mSlideItemTable[i].mRange[1] / 4) + 312;
                    }
                }
            }
        }

        /// <summary>
        /// num must be an item id from 0 to 59, because entries exist only for those ids.
        /// </summary>
        public void SetItemInfo(int num, string str1, string str2)
        {
            mItemNameStr[num][0] = str1;
            mItemNameStr[num][1] = str2;
        }

        /// <summary>
        /// Replaces all three description lines of item num (0 to 59) at once; Update reads them by
        /// the same id.
        /// </summary>
        public void SetDetailInfo(int num, string str1, string str2, string str3)
        {
            mDetailInfoStr[num][0] = str1;
            mDetailInfoStr[num][1] = str2;
            mDetailInfoStr[num][2] = str3;
        }

        /// <summary>
        /// 選択中のIDを元に詳細画像を再設定
        /// </summary>
        public void SetDitail()
        {
            // For example, slot 5 on page 2 gives id 5 + 24 = 29.
            int m = mDitailNum + (mPageNo * 12);

            // Only the texture, size and cell change; the position set in Initialize stays as it
            // is.
            mItem.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[m]]);
            mItem.mRange[0] = mItem.pSprite.GetTileWidth(0);
            mItem.mRange[1] = mItem.pSprite.GetTileHeight(0);
            mItem.mCol = GalleryItemList.mTexPos[m][0];
            mItem.mRow = GalleryItemList.mTexPos[m][1];
        }

        #endregion
    }
}
