/*
 * Abstract base for an on-screen creature: it holds its position, HP, posture flags, animation
 * tables and targets, and provides the per-frame helpers a subclass drives (hunger, damage
 * blinking, ground landing, shaking, sprite placement). Subclasses supply Init, Update and Destroy
 * and fill the pattern tables. Set registers the creature with StageManger on its stage. Input
 * arrives through SetTargetPos, SetMode and AddDamage, which set flags and targets. UpdateSprite
 * then turns that state into head and body sprite positions and clears the one-frame touch and run
 * flags, so anything reading them must run earlier in the same frame.
 */
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
    //=================================================================================================
    // ベースロデムクラス
    //=================================================================================================
    public abstract class BaseElravo
    {
        /// <summary>
        /// Static, so every creature shares the same stage width and height.
        /// </summary>
        protected static int stage_w = 400;      // 画面サイズ
        protected static int stage_h = 300;      // 画面サイズ

        /*
         * 外部アクセスパラメーター
         */
        protected SpriteDog mSprite;            // スプライトデータ

        /// <summary>
        /// -1 marks a creature not yet given an id by Set; SetTargetPos passes it to
        /// GetPredationDog when looking for a dog target.
        /// </summary>
        public int mId = -1;
        public int mHp = 0;
        public int mHpBase = 0;
        /// <summary>
        /// Upper bound enforced only by AddHp; AddDamage, LifeUpdate and Predation clamp at 0
        /// instead.
        /// </summary>
        public int mHpMax = 10000;      // 最大HP
        public int mStg = -1;           // ステージ番号
        public int mAttr;
        public Vector2 mPos = new Vector2(0.0f, 0.0f);          // 座標
        public float mScale = 1.0f;
        public float mUniScale = 1.0f;
        public SpriteType mType = SpriteType.TypeNone;     // スプライトタイプ

        public int mDex;        // 器用さ
        public int mDefaultDex;          // 器用さ

        // ====== ステータス ========
        public Vector2 mAcc = new Vector2(0.0f, 0.0f);          // 加速度
        /// <summary>
        /// Point the creature moves toward; set by SetTargetPos, SetTargetHold, SetMode case 3 and
        /// the landing code in GroundCheck.
        /// </summary>
        public Vector2 mTarget = new Vector2(0.0f, 0.0f);       // 目標座標
        /// <summary>
        /// Only its X sign is read here: UpdateSprite sets mFlip true when it is positive.
        /// </summary>
        public Vector2 tagVec = new Vector2(0.0f, 0.0f);
        /// <summary>
        /// Declared but not read by the code shown here.
        /// </summary>
        public int[] mSpeed = new int[8];

        public bool mActive = true;
        public bool mRender = true;
        private int sprite_id = -1;
        /// <summary>
        /// tagRangY is read by ChageFace, which only changes the face when it is below 50.
        /// </summary>
        protected float tagRang = 0;       // ターゲット
        protected float tagRangY = 0;
        public bool mFlip = false;      // 左右反転
        public bool isJump = false;     // ジャンプ
        public bool isSuna = false;     // 埋まる
        public bool isSit = false;     // おすわり
        public bool isMarking = false;   // マーキング中
        public bool isSleep = false;     // 寝る
        public bool isUnko = false;     // 糞移動
        public bool isTouch = false;     // 接触
        public bool isEat = false;     // エサ
        public bool isRun = false;    // 遊ぶ
        public bool isCatch = false;
        public bool isAttack = false;
        /// <summary>
        /// Cleared to 0 by SetTargetPos, SetTargetHold and SetMode.
        /// </summary>
        public int mWait = 0;          // タゲ変更待ち
        public int mPow;
        public int mWaitSleep;
        public int mWaitAttack;
        public int mWaitEat;
        public int mWaitLeak;       //  マーキング待ち
        /// <summary>
        /// Set to 60 whenever a new target is given, and cleared to 0 on a stage change.
        /// </summary>
        protected int mTagWait = 0;         // 触り待ち時間
        public int mActWait = 0;     // 移動待ち
        public bool mCompass = false;
        /// <summary>
        /// Landing line used by GroundCheck; burying clamps 60 below it, at 340 by default.
        /// </summary>
        protected int grnd_h = 280;     // 地面の高さ
        public bool mGround = false;    // 地面接触フラグ
        public int mRootWait = 0;
        public int mState = 0;          // ステータス
        protected int mIntentWait = 0;            // 意思示し待ち
        protected int mBlinkWait;            // 目パチ待ち
        protected int mRibbitWait;           // ribit待ち
        protected int mFaceMotion = 0;           // 顔モーション
        protected int mFaceAnim = 0;           // 顔アニメ番号
        protected int mSwayCount = 0;           // 横揺れパラ
        protected float mSway = 0.0f;      // 横揺れパラ
        protected int[] mPageA = new int[2]; // ページング用
        protected int[] mPageB = new int[2]; // ページング用
        /// <summary>
        /// First index into mBodyPtn; SetMode only lets the creature sit while it is 0, and landing
        /// or damage reset it to 0.
        /// </summary>
        public int anm_ptn_b = 0;     // 体アニメ番号
        protected int[] mWorkTbl = new int[9];
        /// <summary>
        /// Only the outer array is allocated here; each [motion][anim] entry stays null until a
        /// subclass fills it, and UpdateSprite reads [mFaceMotion][mFaceAnim][0 and 1].
        /// </summary>
        protected int[][][] mHeadPtn = new int[10][][];
        protected int[] mWorkA = new int[2];
        protected int[] mWorkB = new int[2];
        protected int mBodyAnim = 0;           // 体アニメ番号
        protected int mBoundCycle = 0;         // バウンド周期
        protected int[] mAnimTbl = new int[12];
        protected float mRate = 1.0f;
        protected int[] mWorkC = new int[2];

        public int[] head_ofs = new int[2]; // 顔オフセット
        protected float[] mHeadShift = new float[2];
        protected float[] mBodyShift = new float[2];
        public int[] body_ofs = new int[2]; // 体オフセット
        /// <summary>
        /// Indexed [anm_ptn_b][mBodyAnim] by UpdateSprite; like mHeadPtn, the inner arrays must be
        /// created before use.
        /// </summary>
        protected int[][][] mBodyPtn = new int[12][][];
        protected int[][][] mHeadOfsTbl = new int[12][][];
        protected int[][][] mBodyOfsTbl = new int[12][][];

        public int[] mHeadSize = new int[2];
        public int[] mBodySize = new int[2];
        protected int mLimit = 200;
        protected int mWalkFlag = 0;             // 歩行フラグ
        protected int mJumpFlag = 0;            // ジャンプフラグ
        protected int mVJumpFlag = 0;             // 垂直ジャンプフラグ
        protected int mFactorA = 1;
        protected int mFactorB = 1;
        public float mMouthX = 0;       // ご飯位置
        /// <summary>
        /// X where a held sprite or held dog is drawn; UpdateSprite copies it into the held object
        /// each frame.
        /// </summary>
        public float mCatchX = 0;       // 持ち上げ位置
        public float mTagDist = 0;

        public int mLife = 1;
        /// <summary>
        /// With the default 600, LifeUpdate makes a hunger check every 601 calls.
        /// </summary>
        public int mLifeFrameMax = 600;	// 腹減り加算フレーム数
        public int mLifePro = 1;
        public bool isLifeGage = true;

        public ObjSprite mHoldSprite;   // OBJスプライトを持ち中
        /// <summary>
        /// When set, UpdateSprite positions it at mCatchX and StageChange moves it along with this
        /// creature.
        /// </summary>
        public BaseElravo mHoldDog;      // DOGスプライトを持ち中
        public ParaSprite mParaSprite;
        public bool isHold;

        public ElravoFState mStateF;    // 顔ステータス
        public ElravoFState mStateF_Old;
        public ElravoBState mStateB;    // 体ステータス
        public ObjSprite mPreObj;       // 襲うターゲットOBJスプライト
        /// <summary>
        /// Found by SetTargetPos only when no object target was found; ChageFace and StageChange
        /// clear it.
        /// </summary>
        public BaseElravo mTagDog;       // 襲うターゲットDOGスプライト
        public BaseSprite mRing;

        public AnimalSprite[] mMatAnimal = new AnimalSprite[2];  // バックマット
        public int mLifeFrame;
        public DogUpdater mUpdater;
        // 振動用
        public int mVibStep;
        /// <summary>
        /// Horizontal shake offset stepped by UpdateVib and added to head and body X in
        /// UpdateSprite.
        /// </summary>
        public int mVibOfsX;

        /// <summary>
        /// Mode 3 makes AddDamage ignore hits, and mode 4 makes GroundCheck clear isDamage.
        /// </summary>
        public int mMode;	// 挙動モード
        public int mModeFrame;	// 挙動モードフレーム
        public int mWoodFrame;
        public bool isDamage;	//	ダメージを受けているか
        /// <summary>
        /// 0 means not blinking; 1 and 2 alternate the sprite off and on in DmgUpdate.
        /// </summary>
        public int mDmgFlashStep;	// 点滅スッテプ
        public int mDmgFlashFrame;	// 点滅時間
        public int mDmgFlashCount;	// 点滅回数
        /// <summary>
        /// Filled by SetInfo in order: water, tree, fire, wind, exp, val, dex.
        /// </summary>
        public int[] mInfo = new int[7];
        public bool isFriend;	// 友好度
        public int mFriendPoint;	// 友好度ポイント
        public int mDogType;	// ロデムタイプ

        public int mDeadFrame;		// 死亡タイマー
        public bool isDead;			//  死んでいます
        public int mExp;		       // 経験値


        /// <summary>
        /// Stage given at Set; mStg starts equal to it.
        /// </summary>
        public int mStgHome;
        // ========  処理関数 ========

        // 固有データの初期化
        public abstract void Destroy();

        public abstract void Init();
        public abstract void Update();

        /// <summary>
        /// Both mHp and mHpBase start at hp. ChageStgDog is called with -1 as the old stage,
        /// registering the creature on stg for the first time.
        /// </summary>
        public void Set(int id, int hp, SpriteType type, int stg)
        {
            mId = id;
            mHp = hp;
            mHpBase = hp;
            mType = type;
            mStgHome = stg;
            mStg = stg;
            StageManger.mpInstance.ChageStgDog(-1, mStg, this);
        }

        /// <summary>
        /// Resets the same fields to the values their declarations already give.
        /// </summary>
        public BaseElravo()
        {
            mId = -1;
            mHp = 0;
            mStg = -1;      // ステージ番号
            mType = SpriteType.TypeNone;
            mPos.X = 0.0f;
            mPos.Y = 0.0f;
        }

        public void SetPos(int x, int y)
        {
            mPos.X = x;
            mPos.Y = y;
        }

        // 目標座標のセット
        public void SetTargetPos(float x, float y)
        {
            // Only the four hunting or grabbing face states look for something to chase; any other
            // state drops both targets.
            if (mStateF == ElravoFState.Predation 
                || mStateF == ElravoFState.Predation2 
                || mStateF == ElravoFState.Catch 
                || mStateF == ElravoFState.Attack)
            {
                if (mStateF == ElravoFState.Predation ||
                    mStateF == ElravoFState.Predation2)
                {
                    // The third argument picks the kind of object searched for: 0 while hunting, 1
                    // while catching, 2 while attacking.
                    mPreObj = StageManger.mpInstance.mStage[mStg].GetPredationObj(x, y, 0, 0);
                }
                else if (mStateF == ElravoFState.Catch)
                {
                    // A catch only searches when nothing is already held, and passes mPow along
                    // with the search.
                    if (mHoldSprite == null)
                    {
                        mPreObj = StageManger.mpInstance.mStage[mStg].GetPredationObj(x, y, 1, mPow);
                    }
                }
                else
                {
                    mPreObj = StageManger.mpInstance.mStage[mStg].GetPredationObj(x, y, 2, 0);
                }
                // Dogs are searched only when no object was found, and mId is passed along with
                // the tapped point.
                if (mPreObj == null)
                {
                    mTagDog = SpriteManager.mpInstance.GetPredationDog(x, y, mId);
                }
            }
            else
            {
                mPreObj = null;
                mTagDog = null;
            }
            if (mPreObj != null)
            {
                mTarget.X = mPreObj.mPos.X;
            }
            // mTarget.X ends as the target dog's X when there is one, otherwise as the tapped x.
            if (mTagDog != null)
            {
                mTarget.X = mTagDog.mPos.X;
            }
            else
            {
                mTarget.X = x;
            }
            mTarget.Y = y;

            // The creature jumps only when the target is more than 50 above its position, e.g.
            // mPos.Y 280 needs y below 230.
            if (y < mPos.Y - 50)
            {
                isJump = true;
            }
            else
            {
                isJump = false;
            }


            // isTouch lives for one frame: UpdateSprite clears it, so ChageFace sees it only if it
            // runs before UpdateSprite.
            isTouch = true;
            mTagWait = 60;
            mWait = 0;
        }

        // 目標座標のセット
        public void SetTargetHold(float x, float y)
        {
            mTarget.X = x;
            mTarget.Y = y;
            if (mTarget.Y < mPos.Y - 50)
            {
                isJump = true;
            }
            else
            {
                isJump = false;
            }
            mTagWait = 60;
            mWait = 0;
        }

        // 加速度のセット
        public void SetVecX(float x)
        {
            mAcc.X = x;
        }
        // 加速度の加算
        public void AddVecX(float x)
        {
            mAcc.X += x;
        }

        // マーキング
        public void SetMode(int type)
        {
            // 1 and 2 start marking only when facing the matching side and not carrying dung; 3
            // buries; 4 escalates posture; 0 and other values do nothing.
            switch (type)
            {
                case 1:
                    if (!mFlip && !isUnko)
                    {
                        isMarking = true;
                    }
                    else
                    {
                        isMarking = false;
                    }
                    mWait = 0;
                    break;
                case 2:
                    if (mFlip && !isUnko)
                    {
                        isMarking = true;
                    }
                    else
                    {
                        isMarking = false;
                    }
                    mWait = 0;
                    break;
                case 0:
                    break;
                case 3:
                    isSuna = true;
                    // Buried target is the ground line plus the body height.
                    mTarget.Y = grnd_h + mBodySize[1];
                    mTagWait = 60;
                    mWait = 0;
                    break;
                case 4:
                    // First tap sits, provided the body is not in Pred and the body pattern is 0;
                    // when already sitting or in Pred, a later tap starts the dung move if
                    // BodyManager.CheckUnk reports true, else sleep.
                    if (!isSit && mStateB != ElravoBState.Pred)
                    {
                        if (anm_ptn_b == 0)
                        {
                            isSit = true;
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face5_Wav, 1.0f, true);
                        }
                    }
                    else
                    {
                        if (!isSleep)
                        {
                            if (BodyManager.mpInstance.CheckUnk())
                            {
                                isUnko = true;
                            }
                            else
                            {
                                isSleep = true;
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face3_Wav, 1.0f, true);
                            }
                        }
                    }
                    mWait = 0;
                    break;
            }
        }

        // ロデム遊ぶ
        public void DogRun()
        {
            isRun = true;
        }

        public virtual void UpdatePos() { }

        //--------------------

        //=====================================
        // 腹減り更新
        //=====================================
        public void LifeUpdate()
        {
            // With the gauge off, the hunger counter does not advance.
            if (!isLifeGage)
            {
                return;
            }
            mLifeFrame++;

            // When sitting or sleeping, the counter still wraps to 0 but no HP is taken.
            if (mLifeFrame > mLifeFrameMax)
            {
                mLifeFrame = 0;
                if (!isSit && !isSleep)
                {
                    int isSn = CUtil.Rand;
                    // Even random value, roughly half the time, costs 1 HP, so HP drops about once
                    // every two checks.
                    if (isSn % 2 == 0)
                    {
                        mHp--;
                    }

                    if (mHp <= 0)
                    {
                        mHp = 0;
                        // 即死にする
                        mHp = 0;
                    }
                }
            }
        }
        //=====================================
        // ダメージ点滅
        //=====================================
        public void DmgUpdate()
        {
            // Each 10 frames toggles visibility and counts; trace from step 1: frame 10 hidden, 20
            // shown, 30 hidden, 40 shown, 50 count reaches 5, so the blink ends with the sprite
            // shown after 50 frames.
            if (mDmgFlashStep > 0)
            {
                mDmgFlashFrame++;
                if (mDmgFlashFrame >= 10)
                {
                    mDmgFlashFrame = 0;
                    mDmgFlashCount++;

                    if (mDmgFlashStep == 1)
                    {
                        mRender = false;
                        mDmgFlashStep = 2;
                    }
                    else if (mDmgFlashStep == 2)
                    {
                        mDmgFlashStep = 1;
                        mRender = true;
                    }
                    if (mDmgFlashCount > 4)
                    {
                        mDmgFlashCount = 0;
                        mDmgFlashStep = 0;
                        mDmgFlashFrame = 0;
                        mRender = true;
                    }
                }
            }
        }
        //=====================================
        // 地面チェック更新
        //=====================================
        public void GroundCheck()
        {
            // 潜る
            if (isSuna)
            {
                // Buried creatures sink until 60 below the ground line and stop there.
                if (mPos.Y >= (grnd_h + 60))
                {
                    mPos.Y = grnd_h + 60;
                    mAcc.Y = 0;
                }
            }
            else
            {
                // 横ジャンプ着地
                if (mVJumpFlag == 0)
                {
                    // Normal landing: at or below grnd_h the position snaps to the line.
                    if (mPos.Y >= grnd_h)
                    {
                        mPos.Y = grnd_h;
                        // Ending a jump returns the body to state 0 and retargets X to mMouthX,
                        // unless the creature is dead.
                        if (mJumpFlag != 0)
                        {
                            if (!isDead)
                            {
                                mState = 0;
                                anm_ptn_b = 0;
                                mTarget.X = mMouthX;        // ターゲットを戻す
                            }
                        }
                        mJumpFlag = 0;
                        // Only on the first contact frame: one time in three the vertical speed
                        // reverses at 30 percent as a small bounce, e.g. 5 becomes -1.5; otherwise
                        // it stops.
                        if (!mGround)
                        {
                            int val = CUtil.Rand % 3;
                            if (val == 0)
                            {
                                mAcc.Y = mAcc.Y * -0.3f;
                            }
                            else
                            {
                                mAcc.Y = 0;
                            }
                        }
                        else
                        {
                            mAcc.Y = 0;
                        }

                        mTarget.Y = grnd_h;
                        isJump = false;
                        mGround = true;
                    }
                    else
                    {
                        mGround = false;
                    }
                }
                else
                {
                    // A vertical jump counts as landed when Y is at or above the line, the reverse
                    // of the normal test.
                    if (mPos.Y <= grnd_h)
                    {
                        mPos.Y = grnd_h;
                        mVJumpFlag = 0;
                        mAcc.Y = 0;
                        mGround = true;
                    }
                    else
                    {
                        mGround = false;
                    }
                }
            }
            // ダメージ中で、着地
            if (mGround && isDamage)
            {
                isDamage = false;
                mTarget.X = mPos.X;     // 攻撃をストップ
            }
            if (mMode == 4)
            {
                isDamage = false;       // 飛び込み状態ならダメージ中を解除
            }
        }

        public virtual void UpdateSprite()
        {
            // Facing comes from the X sign of tagVec; zero or negative means unflipped.
            if (tagVec.X > 0)
            {
                mFlip = true;
            }
            else
            {
                mFlip = false;
            }

            // Shake and blink advance first so this frame's offset and visibility are used below.
            UpdateVib();

            DmgUpdate();
            // 顔のアップデート
            if (mSprite != null)
            {
                mSprite.mStg = mStg;

                if (mFlip)
                {
                    // When flipped, the head X is mirrored across the body: the head offset is
                    // measured from the body's far edge and the head width is added back.
                    mSprite.UpdateHead(mPos.X - (mBodySize[0] - head_ofs[0]) * mScale + mHeadSize[0] * mScale + mHeadShift[0] + mVibOfsX,
                        mPos.Y - head_ofs[1]*mScale - body_ofs[1]*mScale,
                        mHeadSize[0], mHeadSize[1], mScale, 0,
                        mHeadPtn[mFaceMotion][mFaceAnim][0], mHeadPtn[mFaceMotion][mFaceAnim][1], mFlip);

                }
                else
                {

                    // Head Y rises by both the head and body Y offsets scaled; head X also gets
                    // the head shift and shake.
                    mSprite.UpdateHead(mPos.X - head_ofs[0] * mScale + mHeadShift[0] + mVibOfsX,
                        mPos.Y - head_ofs[1]*mScale - body_ofs[1]*mScale,
                        mHeadSize[0], mHeadSize[1], mScale, 0,
                        mHeadPtn[mFaceMotion][mFaceAnim][0], mHeadPtn[mFaceMotion][mFaceAnim][1], mFlip);
                }

                // 体のアップデート
                if (mFlip)
                {
                    // Body gets half the head shift so the body follows the head's sway less
                    // strongly.
                    mSprite.UpdateBody(mPos.X+body_ofs[0] - (mBodySize[0] - mHeadSize[0]) * mScale + mHeadShift[0] / 2 + mVibOfsX,
                        mPos.Y + body_ofs[1], mBodySize[0], mBodySize[1],
                        mScale, 0, mBodyPtn[anm_ptn_b][mBodyAnim][0],
                        mBodyPtn[anm_ptn_b][mBodyAnim][1], mFlip);
                }
                else
                {
                    mSprite.UpdateBody(mPos.X + body_ofs[0] + mHeadShift[0] / 2 + mVibOfsX, mPos.Y + body_ofs[1],
                        mBodySize[0], mBodySize[1], mScale, 0, mBodyPtn[anm_ptn_b][mBodyAnim][0],
                        mBodyPtn[anm_ptn_b][mBodyAnim][1], mFlip);
                }
                mSprite.mRender = mRender;
            }

            if (mHoldSprite != null)
            {
                mHoldSprite.mStg = mStg;
                mHoldSprite.mPos.X = mCatchX;
                mHoldSprite.mPos.Y = mPos.Y;
                mHoldSprite.mFlip = mFlip;
                mHoldSprite.isHold = true;
                // Held items are drawn 0.0002 in front of or behind this sprite by Zdepth, at
                // mCatchX and this creature's Y.
                mHoldSprite.Zdepth = mSprite.Zdepth - 0.0002f;
            }

            if (mHoldDog != null)
            {
                mHoldDog.mStg = mStg;
                mHoldDog.mPos.X = mCatchX;
                mHoldDog.mPos.Y = mPos.Y;
                mHoldDog.mFlip = mFlip;

                mHoldDog.SetZdepth(mSprite.Zdepth-0.0002f);
            }

            // These flags last one frame; they are cleared after drawing.
            isTouch = false;
            isRun = false;
        }

        public virtual void AddDamage(int dmg, int type = 0, bool flip = false)
        {
            // State -1 and mode 3 both make the creature ignore damage entirely.
            if (mState == -1) {
                return;
            }
            if (mMode == 3){
                return;
            }
            mHp -= dmg;
            if (mHp <= 0)
            {
                mHp = 0;
            }

            // Waking from sleep also resets the face to Normal; any hit also ends sitting and
            // marking and returns body and face motion to 0.
            if (isSleep)
            {
                mStateF = ElravoFState.Normal;
            }

            isSleep = false;
            isSit = false;
            isMarking = false;
            mState = 0;
            anm_ptn_b = 0;
            mFaceMotion = 0;                             // 顔モーションをstetchに戻す

            if (mParaSprite != null)
            {
                mParaSprite.AddDamage(1, 1);
            }

            // 点滅
            if ((type != 3) && !isDamage)
            {
                isDamage = true;
                mDmgFlashStep = 1;
                mDmgFlashCount = 0;
            }

            // Type 0 knocks the creature upward harder (-4) than type 2 does (-2). The type 0
            // sound plays only for TypeElravo on the stage currently in view.
            if (type == 0)
            {
                mAcc.Y = -4.0f;
                if (mType == SpriteType.TypeElravo
                    && StageManger.mpInstance.mViewTargrt == mStg)
                {
                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige2_Wav, 1.0f, true);
                }
            }
            if (type == 2)
            {
                mAcc.Y = -2.0f;
                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo7_Wav, 1.0f, true);
            }
        }

        /// <summary>
        /// Only the upper limit is checked; a negative val can push HP below 0.
        /// </summary>
        public void AddHp(int val)
        {
            mHp += val;

            if (mHp >= mHpMax) {
                mHp = mHpMax;
            }
        }

		/// <summary>
		/// Hit test is a square of half-width range around the head X and mPos.Y with strict
		/// bounds, e.g. head X 100 and range 20 accept x from just above 80 to just below 120.
		/// </summary>
		public bool Contain(float x, float y, float range = 1.0f)
		{
			bool ret = false;   // 戻り値

			// 横の判定値で位置を判定
            float wx = 0;
            // Same head X formulas as UpdateSprite, but without head shift or shake.
            if (mFlip)
            {
                wx = mPos.X - (mBodySize[0] - head_ofs[0]) * mScale + mHeadSize[0] * mScale;
            }
            else
            {
                wx = mPos.X - head_ofs[0] * mScale;
            }

            if ((wx + range > x) && (wx - range < x)
                && (mPos.Y - range < y) && (mPos.Y + range > y))
            {
                ret = true;
            }

			return ret;
		}

		//=====================================
		// ご飯を食べる処理
		//=====================================
		public void Predation()
		{
			// Eating costs 1 HP here, clamped at 0.
			mHp--;
			if( mHp < 0 )
			{
				mHp = 0;
			}
		}

		//=====================================
		// 表情の変更
		//=====================================
		public virtual void ChageFace()
		{
			// Face changes only on a touch while tagRangY is under 50; the cycle runs Normal,
			// Contact, Catch, Predation, Attack, back to Normal, Peace stays, and unlisted states
			// such as Predation2 are left as they are.
			if( tagRangY < 50 && isTouch )
			{
			switch(mStateF)
			{
				case ElravoFState.Peace:
					break;
				case ElravoFState.Normal:
					mStateF = ElravoFState.Contact;
					break;
				case ElravoFState.Contact:
					mStateF = ElravoFState.Catch;
					break;
				case ElravoFState.Predation:
					mStateF = ElravoFState.Attack;
					// Entering Attack drops both earlier targets so the next SetTargetPos searches
					// again.
					mPreObj = null;
					mTagDog = null;
					break;
				case ElravoFState.Catch:
					mStateF = ElravoFState.Predation;
					break;
				case ElravoFState.Attack:
					mStateF = ElravoFState.Normal;
					break;
			}
			}
		}

		// 表情の変更2
		public virtual void ChageFace2()
		{
		}

		// ステージ変更
		public virtual void StageChange(int stg)
		{
			// The creature, its held sprite and its held dog are all moved from mStg to stg; old
			// targets belong to the old stage, so they are dropped.
			mTagWait=0;
			StageManger.mpInstance.ChageStgDog(mStg,stg,this);
			if(mHoldSprite!=null)
			{
				StageManger.mpInstance.ChageStgSprite(mStg,stg,mHoldSprite);
			}
			if(mHoldDog!=null)
			{
				StageManger.mpInstance.ChageStgDog(mStg,stg,mHoldDog);
			}
			mPreObj = null;
			mTagDog = null;
		}

		// Z座標変更
		public void SetZdepth(float depth=1.0f)
		{
			// Without a sprite the depth is not stored anywhere.
			if(mSprite==null)
			{
				return;
			}
			mSprite.Zdepth=depth;
		}

		public void SetVib()
		{
			// A new shake starts only when none is running, and always from offset 0.
			if(mVibStep==0)
			{
				mVibStep=1;
				mVibOfsX=0;
			}
		}

		public void UpdateVib()
		{


			// Steps 1 to 4 move the offset by 2 per frame toward the limit of 6 in alternating
			// directions; step 5 returns to 0 and ends the shake.
			switch(mVibStep)
			{
				case 1:
					mVibOfsX+=2;
					if(mVibOfsX>6)
					{
						mVibOfsX=6;
						mVibStep++;
					}
					break;
				case 2:
					mVibOfsX-=2;
					if(mVibOfsX<-6)
					{
						mVibOfsX=6;
						mVibStep++;
					}
					break;
				case 3:
					mVibOfsX+=2;
					if(mVibOfsX>6)
					{
						mVibOfsX=6;
						mVibStep++;
					}
					break;
				case 4:
					mVibOfsX-=2;
					if(mVibOfsX<-6)
					{
						mVibOfsX=6;
						mVibStep++;
					}
					break;
				case 5:
					if(mVibOfsX>0)
					{
						mVibOfsX=0;
						mVibStep=0;
					}
					break;
			}
		}

		public void SetInfo(int watr,int tree,int fire,int wind,int exp,int val,int dex)
		{
			mInfo[0] = watr;
			mInfo[1] = tree;
			mInfo[2] = fire;
			mInfo[3] = wind;
			mInfo[4] = exp;
			mInfo[5] = val;
			mInfo[6] = dex;
		}

		public virtual void SetBodyMode(int mode)
		{
		}

		/// <summary>
		/// Points stay within -100 to 100; isFriend turns true only at 100 and false only at -100,
		/// so values in between keep the last status.
		/// </summary>
		public virtual void SetFriend(int point)
		{
			mFriendPoint += point;
			if(mFriendPoint >=100	)
			{
				mFriendPoint = 100;
				if(!isFriend)
				{
					isFriend = true;
				}
			}
			if(mFriendPoint <= -100	)
			{
				mFriendPoint = -100;
				if(isFriend)
				{
					isFriend = false;
				}
			}

		}
		public virtual void SetAtk()
		{
		}

		/// <summary>
		/// Preconditions: num must index an entry whose inner [2][2] arrays exist, since only the
		/// outer tables are allocated here.
		/// </summary>
		public void SetBodyOfs(int num, int x1, int y1, int x2, int y2)
		{
			mBodyOfsTbl[num][0][0] = x1;
			mBodyOfsTbl[num][0][1] = y1;
			mBodyOfsTbl[num][1][0] = x2;
			mBodyOfsTbl[num][1][1] = y2;
		}

		public void SetHeadOfs(int num, int x1, int y1, int x2, int y2)
		{
			mHeadOfsTbl[num][0][0] = x1;
			mHeadOfsTbl[num][0][1] = y1;
			mHeadOfsTbl[num][1][0] = x2;
			mHeadOfsTbl[num][1][1] = y2;
		}

		/// <summary>
		/// mHeadPtn has 10 outer entries while the body and offset tables have 12.
		/// </summary>
		public void SetHeadPtn(int num, int x1, int y1, int x2, int y2)
		{
			mHeadPtn[num][0][0] = x1;
			mHeadPtn[num][0][1] = y1;
			mHeadPtn[num][1][0] = x2;
			mHeadPtn[num][1][1] = y2;
		}

		public void SetBodyPtn(int num, int x1, int y1, int x2, int y2)
		{
			mBodyPtn[num][0][0] = x1;
			mBodyPtn[num][0][1] = y1;
			mBodyPtn[num][1][0] = x2;
			mBodyPtn[num][1][1] = y2;
		}

		// 音波
		public virtual void HitWave(int type){}

		public void Vomit()
		{
			// -1 from CheckWeakElement means there is nothing to spit and no sound plays.
			int era = SpriteManager.mpInstance.CheckWeakElement(mAttr);

			if(era==-1) { return; }

			int vo = CUtil.Rand%2;
			if (vo == 0)
			{
                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.elravo_haku1, 1.0f, true);
			}
			else
			{
                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.elravo_haku2, 1.0f, true);
			}
			// Four element sprites are thrown from the mouth side, 50 above mPos.Y; unflipped they
			// start half a body width left with X speeds -20 to -17, flipped at mPos.X with 20 to
			// 23, and Y speeds -10 to -13 either way.
			for(int i=0;i<4;i++)
			{
				if (!mFlip)
                {
                    SpriteManager.mpInstance.addElementSprite(mStg, era,
                        (int)(mPos.X - (mBodySize[0] >> 1)),
                        (int)mPos.Y - 50, 20, ObjectType.Element,
                        -20 + i, -10 - i, 5, 10);
                }
                else
                {
                    SpriteManager.mpInstance.addElementSprite(mStg, era,
                        (int)mPos.X,					// 座標X
                        (int)mPos.Y - 50,					// Y
                        20, ObjectType.Element,		// 有効時間 オブジェクトタイプ
                        20 + i, -10 - i,			// 加速度
                        5, 10);
                }
			}
		}

		public virtual void SetFaceMode(int mode, int frame){}

		public virtual void SetSurprise(){}

		public virtual void SetEvilPos(Vector2 pos, bool flip, bool comp)
		{
		}

    }
}
