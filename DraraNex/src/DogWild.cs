/*
 * Simulates one dog character drawn as a separate head sprite and body sprite. Init fills lookup
 * tables that map each face pattern and body pattern to two animation frames (tile column and
 * row), frame waits and pixel offsets, then creates and registers the sprite. Each Update call
 * runs flag timers, measures the distance to mTarget, calls SetState to choose anm_ptn_f and
 * anm_ptn_b, steps both animations, moves the dog, handles stage edges and landing, and pushes
 * positions and tiles to the sprite only when its stage is the one being viewed.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class DogWild : BaseElravo
	{
		/// <summary>
		/// Column of frames 0 and 1 and the row of the face tile range, seeded from face pattern 0
		/// in Init.
		/// </summary>
		protected int ptn_range_h = 0;
		protected int[] ptn_range_w = new int[2];
		
		protected int[] spr_ptn = new int[2];
		/// <summary>
		/// Face animation state: anm_frame counts ticks against anm_wait[anm_cnt], anm_ptn_f
		/// selects a row of ptn_f_num (0..8), and anm_ptn_f2 toggles between its frames 0 and 1.
		/// </summary>
		protected int anm_frame = 0;
		protected int[] anm_wait = new int[9];
		protected int anm_cnt = 0;
		protected int anm_ptn_f = 0;
		protected int anm_ptn_f2 = 0;
		/// <summary>
		/// Head tile lookup indexed as [face pattern, frame 0/1, 0 = tile column / 1 = tile row].
		/// </summary>
		protected int[,,] ptn_f_num = new int[9, 2, 2];

		protected int ptn_range2_h = 0;
		protected int[] ptn_range2_w = new int[2];
		
		protected int[] spr_ptn2 = new int[2];
		/// <summary>
		/// Body tick counter is a float because walking advances it by a fraction of the horizontal
		/// speed, not by whole ticks.
		/// </summary>
		protected float anm_frame2 = 0;
		/// <summary>
		/// Body frame wait, indexed by body pattern anm_ptn_b and scaled by anm_acc.
		/// </summary>
		protected int[] anm_wait2 = new int[12];
		protected float anm_acc = 1.0f;
		protected int anm_ptn_b = 0;
		protected int anm_ptn_b2 = 0;
		protected int[] body_pos = new int[2];
		/// <summary>
		/// Head offset for the current face pattern and frame, copied from ptn_hp_ofs each Update;
		/// head_ofs[0] also sets body_ofs_x.
		/// </summary>
		protected int[] head_ofs = new int[2];
		/// <summary>
		/// Stage-edge slide: h_ofs_flg is 1 after pushing past the right limit and 2 past the left,
		/// head_ofs2[0] is the slide distance and head_ofs_val[0] its step per tick.
		/// </summary>
		protected int h_ofs_flg = 0;
		protected float[] head_ofs2 = new float[2];
		protected float[] head_ofs_val = new float[2];
		protected int[] body_ofs = new int[2];

		/// <summary>
		/// ptn_b_num holds body tiles per [body pattern, frame, column/row]; Update indexes
		/// ptn_hp_ofs by face pattern and frame, and ptn_b_ofs by body pattern and frame.
		/// </summary>
		protected int[,,] ptn_b_num = new int[12, 2, 2];
		protected int[,,] ptn_hp_ofs = new int[12, 2, 2];
		protected int[,,] ptn_b_ofs = new int[12, 2, 2];
		protected int vecX = 1;
		protected int vecY = 1;

		/// <summary>
		/// Unscaled tile sizes read from the sprite in Init; every placement multiplies them by
		/// mScale.
		/// </summary>
		protected int[] mHeadSize = new int[2];
		protected int[] mBodySize = new int[2];

		/// <summary>
		/// Static, so every dog shares one value; each Init overwrites stage_w with the app's stage
		/// width.
		/// </summary>
		protected static int stage_w = 400;
		protected static int stage_h = 300;

		protected int mState_old = 0;
		/// <summary>
		/// mState_j is the jump phase: 0 grounded, 1 jump requested, 2 airborne. mState_s stays 1
		/// from the start of the isSuna phase until the dog rises back to grnd_h.
		/// </summary>
		protected int mState_j = 0;
		protected int mState_s = 0;

		protected int mHit_w = 200;

		/// <summary>
		/// Starts at 1000 in Init; below 500 SetState forces body pattern 9, and Update clamps it
		/// at 0.
		/// </summary>
		protected int mSatiety;

		/// <summary>
		/// Position before this tick's move, so the edge checks can undo the horizontal step.
		/// </summary>
		private Vector2 mPos_old;
		private int sprite_id = -1;

		public DogWild()
		{
		}
		/// <summary>
		/// Requires Init to have run first, since mSprite is created there.
		/// </summary>
		public override void Destroy()
		{
			mSprite.Destroy();
			mSprite = null;
			mParaSprite = null;
		}
		/// <summary>
		/// Must run after mPos and mStg are set, because it copies them into mTarget and the new
		/// sprite. Example of a table read: face pattern 3, frame 1 gives ptn_f_num column 0, row
		/// 1.
		/// </summary>
		public override void Init()
		{
			/************************/
			/* Setting_of_pattern_f */
			/************************/
			/* 0: noral */
			ptn_f_num[0, 0, 0] = 0;
			ptn_f_num[0, 0, 1] = 0;
			ptn_f_num[0, 1, 0] = 0;
			ptn_f_num[0, 1, 1] = 0;
			/* 1: contact */
			ptn_f_num[1, 0, 0] = 1;
			ptn_f_num[1, 0, 1] = 0;
			ptn_f_num[1, 1, 0] = 1;
			ptn_f_num[1, 1, 1] = 0;
			/* 2: peace */
			ptn_f_num[2, 0, 0] = 2;
			ptn_f_num[2, 0, 1] = 0;
			ptn_f_num[2, 1, 0] = 2;
			ptn_f_num[2, 1, 1] = 0;
			/* 3: catch */
			ptn_f_num[3, 0, 0] = 0;
			ptn_f_num[3, 0, 1] = 1;
			ptn_f_num[3, 1, 0] = 0;
			ptn_f_num[3, 1, 1] = 1;
			/* 4: predation */
			ptn_f_num[4, 0, 0] = 1;
			ptn_f_num[4, 0, 1] = 1;
			ptn_f_num[4, 1, 0] = 1;
			ptn_f_num[4, 1, 1] = 1;
			/* 5: defense */
			ptn_f_num[5, 0, 0] = 2;
			ptn_f_num[5, 0, 1] = 1;
			ptn_f_num[5, 1, 0] = 2;
			ptn_f_num[5, 1, 1] = 1;
			/* 6: weakness2 */
			ptn_f_num[6, 0, 0] = 0;
			ptn_f_num[6, 0, 1] = 2;
			ptn_f_num[6, 1, 0] = 0;
			ptn_f_num[6, 1, 1] = 2;
			/* 7: weakness1 */
			ptn_f_num[7, 0, 0] = 1;
			ptn_f_num[7, 0, 1] = 2;
			ptn_f_num[7, 1, 0] = 1;
			ptn_f_num[7, 1, 1] = 2;
			/* 8: predation2 */
			ptn_f_num[8, 0, 0] = 1;
			ptn_f_num[8, 0, 1] = 2;
			ptn_f_num[8, 1, 0] = 1;
			ptn_f_num[8, 1, 1] = 2;
	
			// Start the face tile range from pattern 0.
			ptn_range_w[0] = ptn_f_num[0, 0, 0];
			ptn_range_w[1] = ptn_f_num[0, 1, 0];
			ptn_range_h = ptn_f_num[0, 0, 1];
			
			spr_ptn[0] = ptn_range_w[0];
			spr_ptn[1] = ptn_range_h;
			
			anm_ptn_f = 0;
			
			/*以下ウェイト*/
			anm_wait[0] = 5;
			anm_wait[1] = 30;
			anm_wait[2] = 5;
			anm_wait[3] = 60;
			anm_wait[4] = 5;
			anm_wait[5] = 5;
			anm_wait[6] = 30;
			anm_wait[7] = 30;
			anm_wait[8] = 20;

			/*********************/
			/*Setting_of_pattern_b*/
			/*********************/
			/* 0: Normal */
			ptn_b_num[0, 0, 0] = 0;
			ptn_b_num[0, 0, 1] = 0;
			ptn_b_num[0, 1, 0] = 0;
			ptn_b_num[0, 1, 1] = 0;
			/* 1: STrun1 */
			ptn_b_num[1, 0, 0] = 1;
			ptn_b_num[1, 0, 1] = 0;
			ptn_b_num[1, 1, 0] = 2;
			ptn_b_num[1, 1, 1] = 0;
			/* 2: EdRun1 */
			ptn_b_num[2, 0, 0] = 3;
			ptn_b_num[2, 0, 1] = 0;
			ptn_b_num[2, 1, 0] = 4;
			ptn_b_num[2, 1, 1] = 0;
			/* 3: SpStrun1 */
			ptn_b_num[3, 0, 0] = 1;
			ptn_b_num[3, 0, 1] = 1;
			ptn_b_num[3, 1, 0] = 1;
			ptn_b_num[3, 1, 1] = 1;
			/* 4: SpEdRun1 */
			ptn_b_num[4, 0, 0] = 2;
			ptn_b_num[4, 0, 1] = 1;
			ptn_b_num[4, 1, 0] = 3;
			ptn_b_num[4, 1, 1] = 1;
			/* 5: Jamp1 */
			ptn_b_num[5, 0, 0] = 1;
			ptn_b_num[5, 0, 1] = 1;
			ptn_b_num[5, 1, 0] = 4;
			ptn_b_num[5, 1, 1] = 1;
			/* 6: Sit1 */
			ptn_b_num[6, 0, 0] = 1;
			ptn_b_num[6, 0, 1] = 2;
			ptn_b_num[6, 1, 0] = 1;
			ptn_b_num[6, 1, 1] = 2;
			/* 7: Pun1 */
			ptn_b_num[7, 0, 0] = 0;
			ptn_b_num[7, 0, 1] = 4;
			ptn_b_num[7, 1, 0] = 1;
			ptn_b_num[7, 1, 1] = 4;
			/* 8: STicle1 */
			ptn_b_num[8, 0, 0] = 2;
			ptn_b_num[8, 0, 1] = 4;
			ptn_b_num[8, 1, 0] = 3;
			ptn_b_num[8, 1, 1] = 4;
			/* 9: Sticle2 */
			ptn_b_num[9, 0, 0] = 2;
			ptn_b_num[9, 0, 1] = 3;
			ptn_b_num[9, 1, 0] = 3;
			ptn_b_num[9, 1, 1] = 3;
			/* 10: Stun2 */
			ptn_b_num[10, 0, 0] = 1;
			ptn_b_num[10, 0, 1] = 1;
			ptn_b_num[10, 1, 0] = 1;
			ptn_b_num[10, 1, 1] = 1;
			/* 11: Unko1 */
			ptn_b_num[11, 0, 0] = 1;
			ptn_b_num[11, 0, 1] = 2;
			ptn_b_num[11, 1, 0] = 2;
			ptn_b_num[11, 1, 1] = 2;
			
			ptn_range2_w[0] = ptn_b_num[0, 0, 0];
			ptn_range2_w[1] = ptn_b_num[0, 1, 0];
			ptn_range2_h = ptn_b_num[0, 0, 1];
			
			spr_ptn2[0] = ptn_range2_w[0];
			spr_ptn2[1] = ptn_range2_h;
			
			anm_ptn_b = 0;

			/*以下ウェイト*/
			anm_wait2[0] = 0;
			anm_wait2[1] = 20;
			anm_wait2[2] = 30;
			anm_wait2[3] = 20;
			anm_wait2[4] = 20;
			anm_wait2[5] = 20;
			anm_wait2[6] = 20;
			anm_wait2[7] = 25;
			anm_wait2[8] = 10;
			anm_wait2[9] = 20;
			anm_wait2[10] = 20;
			anm_wait2[11] = 20;
			/*以下ヘッドのオフセット*/
			ptn_hp_ofs[0, 0, 0] = 80;
			ptn_hp_ofs[0, 0, 1] = 15;
			ptn_hp_ofs[0, 1, 0] = 80;
			ptn_hp_ofs[0, 1, 1] = 13;
			ptn_hp_ofs[1, 0, 0] = 80;
			ptn_hp_ofs[1, 0, 1] = 10;
			ptn_hp_ofs[1, 1, 0] = 80;
			ptn_hp_ofs[1, 1, 1] = 10;
			ptn_hp_ofs[2, 0, 0] = 80;
			ptn_hp_ofs[2, 0, 1] = -25;
			ptn_hp_ofs[2, 1, 0] = 80;
			ptn_hp_ofs[2, 1, 1] = -25;
			ptn_hp_ofs[3, 0, 0] = 80;
			ptn_hp_ofs[3, 0, 1] = 15;
			ptn_hp_ofs[3, 1, 0] = 80;
			ptn_hp_ofs[3, 1, 1] = 15;
			ptn_hp_ofs[4, 0, 0] = 80;
			ptn_hp_ofs[4, 0, 1] = 10;
			ptn_hp_ofs[4, 1, 0] = 80;
			ptn_hp_ofs[4, 1, 1] = 10;
			ptn_hp_ofs[5, 0, 0] = 80;
			ptn_hp_ofs[5, 0, 1] = 15;
			ptn_hp_ofs[5, 1, 0] = 80;
			ptn_hp_ofs[5, 1, 1] = 15;
			ptn_hp_ofs[6, 0, 0] = 60;
			ptn_hp_ofs[6, 0, 1] = 35;
			ptn_hp_ofs[6, 1, 0] = 60;
			ptn_hp_ofs[6, 1, 1] = 35;
			ptn_hp_ofs[7, 0, 0] = 80;
			ptn_hp_ofs[7, 0, 1] = 10;
			ptn_hp_ofs[7, 1, 0] = 80;
			ptn_hp_ofs[7, 1, 1] = 10;
			ptn_hp_ofs[8, 0, 0] = 80;
			ptn_hp_ofs[8, 0, 1] = 8;
			ptn_hp_ofs[8, 1, 0] = 80;
			ptn_hp_ofs[8, 1, 1] = 14;
			ptn_hp_ofs[9, 0, 0] = 60;
			ptn_hp_ofs[9, 0, 1] = 45;
			ptn_hp_ofs[9, 1, 0] = 60;
			ptn_hp_ofs[9, 1, 1] = 45;
			ptn_hp_ofs[10, 0, 0] = 60;
			ptn_hp_ofs[10, 0, 1] = 30;
			ptn_hp_ofs[10, 1, 0] = 60;
			ptn_hp_ofs[10, 1, 1] = 30;
			ptn_hp_ofs[11, 0, 0] = 60;
			ptn_hp_ofs[11, 0, 1] = 30;
			ptn_hp_ofs[11, 1, 0] = 60;
			ptn_hp_ofs[11, 1, 1] = 30;

			/*以下ボディのオフセット*/
			ptn_b_ofs[0, 0, 0] = 0;
			ptn_b_ofs[0, 0, 1] = 0;
			ptn_b_ofs[0, 1, 0] = 0;
			ptn_b_ofs[0, 1, 1] = 0;
			ptn_b_ofs[1, 0, 0] = 0;
			ptn_b_ofs[1, 0, 1] = 0;
			ptn_b_ofs[1, 1, 0] = 0;
			ptn_b_ofs[1, 1, 1] = 0;
			ptn_b_ofs[2, 0, 0] = 0;
			ptn_b_ofs[2, 0, 1] = 0;
			ptn_b_ofs[2, 1, 0] = 0;
			ptn_b_ofs[2, 1, 1] = -5;
			ptn_b_ofs[3, 0, 0] = 0;
			ptn_b_ofs[3, 0, 1] = 20;
			ptn_b_ofs[3, 1, 0] = 0;
			ptn_b_ofs[3, 1, 1] = 20;
			ptn_b_ofs[4, 0, 0] = 0;
			ptn_b_ofs[4, 0, 1] = 0;
			ptn_b_ofs[4, 1, 0] = 0;
			ptn_b_ofs[4, 1, 1] = 0;
			ptn_b_ofs[5, 0, 0] = 0;
			ptn_b_ofs[5, 0, 1] = 0;
			ptn_b_ofs[5, 1, 0] = 0;
			ptn_b_ofs[5, 1, 1] = 0;
			ptn_b_ofs[6, 0, 0] = 0;
			ptn_b_ofs[6, 0, 1] = 0;
			ptn_b_ofs[6, 1, 0] = 0;
			ptn_b_ofs[6, 1, 1] = 0;
			ptn_b_ofs[7, 0, 0] = -5;
			ptn_b_ofs[7, 0, 1] = 0;
			ptn_b_ofs[7, 1, 0] = -5;
			ptn_b_ofs[7, 1, 1] = -1;
			ptn_b_ofs[8, 0, 0] = 0;
			ptn_b_ofs[8, 0, 1] = 0;
			ptn_b_ofs[8, 1, 0] = 0;
			ptn_b_ofs[8, 1, 1] = 0;
			ptn_b_ofs[9, 0, 0] = 0;
			ptn_b_ofs[9, 0, 1] = 0;
			ptn_b_ofs[9, 1, 0] = 0;
			ptn_b_ofs[9, 1, 1] = 0;
			ptn_b_ofs[10, 0, 0] = 0;
			ptn_b_ofs[10, 0, 1] = 0;
			ptn_b_ofs[10, 1, 0] = 0;
			ptn_b_ofs[10, 1, 1] = 0;
			ptn_b_ofs[11, 0, 0] = 0;
			ptn_b_ofs[11, 0, 1] = 0;
			ptn_b_ofs[11, 1, 0] = 0;
			ptn_b_ofs[11, 1, 1] = 0;

			mScale = 1.4f;

			mFlip = false;

			// Random start frame, so dogs created on the same tick do not animate in step.
			anm_frame = CUtil.Rand % 10;

			mSatiety = 1000;

			mState = 0;

			mStateF = ElravoFState.Normal;

			// Targeting the current position means the dog starts with no distance to walk.
			mTarget.X = mPos.X;
			mTarget.Y = mPos.Y;

			mDex = 1;

			// The sprite must exist before reading its tile sizes below; adding it to
			// CUtil.mpDogsListRef shares it with code outside this class.
			mSprite = new SpriteDog();
			mSprite.SetSprite(1);
			mSprite.mStg = mStg;
			CUtil.mpDogsListRef.Add(mSprite);


			mHeadSize[0] = mSprite.GetHead().GetTileWidth(0);
			mHeadSize[1] = mSprite.GetHead().GetTileHeight(0);
			mBodySize[0] = mSprite.GetBody().GetTileWidth(0);
			mBodySize[1] = mSprite.GetBody().GetTileHeight(0);

			stage_w = ElravoApp.mpInstance.mStgWidth;

		}
		/// <summary>
		/// Chooses body pattern anm_ptn_b and face pattern anm_ptn_f from the flags and state;
		/// later checks override earlier ones, so satiety below 500 wins over every body choice and
		/// HP below half forces face 7 regardless of mStateF.
		/// </summary>
		public void SetState()
		{
			if (mState == -1)
			{
				return;
			}
			// Only while grounded: a target more than 3 px away wakes the dog and starts the run
			// pattern 2 with mState 1; otherwise the dog stands.
			if (mState_j == 0)
			{
				if (tagRang > 3)
				{
					if (isSleep)
					{
						mStateF = ElravoFState.Normal;
					}
					isSleep = false;
					isSit = false;
					isMarking = false;
					if (mState_s == 0)
					{
						anm_ptn_b = 2;
						mState = 1;
					}
				}
				else
				{
					mState = 0;
					if (mState_s == 0)
					{
						anm_ptn_b = 0;
					}
				}
			}
			// Priority order: sleep, then jump (ignored while eating), then the remaining ground
			// poses.
			if (isSleep)
			{
				mStateF = ElravoFState.Peace;
				anm_ptn_b = 3;
			}
			else if (isJump && !isEat)
			{
				anm_ptn_b = 4;
				if (mState_j == 0)
				{
					mState_j = 1;
				}
			}
			else
			{
				if (!isSuna)
				{
					if (isUnko)
					{
						anm_ptn_b = 11;
					}
					else if (isMarking)
					{
						anm_ptn_b = 8;
					}
					else if (isSit)
					{
						anm_ptn_b = 6;
					}
					else if (mState_j != 0)
					{
						anm_ptn_b = 4;
					}
				}
				// Latches mState_s to 1; only Update clears it, once the dog rises back to grnd_h.
				if (isSuna && mState_s == 0)
				{
					mState_s = 1;
				}

				// The != 7 check stops the looping sound from restarting on every call while
				// pattern 7 is held.
				if (mState_s == 1 && anm_ptn_b != 7)
				{
					System.Console.WriteLine("body state = " + anm_ptn_b);
					anm_ptn_b = 7;
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.anahori_Wav, 1.0f, true);
				}
			}
			if (mSatiety < 500)
			{
				anm_ptn_b = 9;
			}
			// With mHpBase 100, face 7 shows once mHp drops to 49 or below, and mStateF no longer
			// decides the face.
			if (mHp < mHpBase / 2)
			{
				anm_ptn_f = 7;
				return;
			}
			// Weakness uses face 0; states not listed leave anm_ptn_f unchanged.
			switch (mStateF)
			{
				default:
					return;
				case ElravoFState.Normal:
					anm_ptn_f = 0;
					return;
				case ElravoFState.Contact:
					anm_ptn_f = 1;
					return;
				case ElravoFState.Catch:
					anm_ptn_f = 3;
					return;
				case ElravoFState.Attack:
					anm_ptn_f = 5;
					return;
				case ElravoFState.Predation:
					anm_ptn_f = 4;
					return;
				case ElravoFState.Predation2:
					anm_ptn_f = 8;
					return;
				case ElravoFState.Weakness:
					anm_ptn_f = 0;
					return;
				case ElravoFState.Peace:
					anm_ptn_f = 2;
					return;
			}
		}
		/// <summary>
		/// mState -1 freezes the dog entirely, including drawing; the steps below depend on running
		/// in this order.
		/// </summary>
		public override void Update()
		{
			if (mState == -1)
			{
				return;
			}
            mState_old = mState;
			if (mHp <= 0)
			{
				mHp = 0;
			}
		    if (mSatiety <= 0)
			{
				mSatiety = 0;
			}
		    // Horizontal origin shared by targeting, placement and edge checks; it matches the
		    // head's draw x without the slide. Example unflipped: mPos.X 500, head_ofs[0] 80,
		    // scale 1.4 gives 500 - 112 = 388.
		    float body_ofs_x = 0;
			if (mFlip)
			{
				body_ofs_x = mPos.X - (mBodySize[0] - head_ofs[0]) * mScale + mHeadSize[0] * mScale;
			}
			else
			{
				body_ofs_x = mPos.X - head_ofs[0] * mScale;
			}
			// One counter serves every timeout below, and each timeout that fires resets it.
			mWait ++;
			// Once an armed mTagWait expires, retarget to the current spot on the ground and end
			// any jump.
			if (mTagWait != -1 && mWait > mTagWait)
			{
				mWait = 0;
				mTagWait = -1;
				if (mFlip)
				{
					mTarget.X = body_ofs_x;
				}
				else
				{
					mTarget.X = body_ofs_x;
				}
				mTarget.Y = grnd_h;
				isJump = false;
			}
			if (isMarking && mWait > 60)
			{
				isMarking = false;
				mWait = 0;
			}
			// After 20 ticks, clear the previous sprite via ClearUnk and spawn a new one half a
			// body width away from body_ofs_x on the side matching mFlip.
			if (isUnko && mWait > 20)
			{
				isUnko = false;
				mWait = 0;
				Vector2 tag = mPos;
				if (mFlip)
				{
					tag.X = body_ofs_x - mBodySize[0] / 2;
				}
				else
				{
					tag.X = body_ofs_x + mBodySize[0] / 2;
				}
				tag.Y = mPos.Y;
				BodyManager.mpInstance.ClearUnk();
				SpriteManager.mpInstance.addUnkSprite(mStg, tag, 6, 0, 0);

				int n = CUtil.Rand % 1;
				switch (n)
				{
					case 0:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.un1_Wav, 1.0f, true);
						break;
					case 1:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.un2_Wav, 1.0f, true);
						break;
				}
			}
			// After 120 ticks sitting the dog falls asleep, which SetState shows as body pattern 3
			// with the Peace face.
			if (isSit && mWait > 120)
			{
				isSleep = true;
				mWait = 0;
			}
			// After 60 ticks eating, return to Predation to look for the next object.
			if (isEat && mWait > 60)
			{
				isEat = false;
				mStateF = ElravoFState.Predation;
			}
			// When mPreObj is reachable from body_ofs_x, consume it and switch to Predation2 with
			// mWait reset so the eat timer restarts; mPreObj is cleared only when ObjPredation
			// returns true.
			if (mStateF == ElravoFState.Predation)
			{
				if (mPreObj != null)
				{
					bool f = SpriteManager.mpInstance.GetPredationObj2(mPreObj, body_ofs_x, mPos.Y);
					if (f)
					{
						if (SpriteManager.mpInstance.ObjPredation(mPreObj, true))
						{
							mPreObj = null;
						}
						isEat = true;
						if (isEat)
						{
							mStateF = ElravoFState.Predation2;
							mWait = 0;
						}
					}
				}
			}
			float tmp = mPos.Y;
			tagRangY = Math.Abs(tmp - mTarget.Y);
			if (isTouch)
			{
				System.Console.WriteLine("Y_Range " + tagRangY.ToString());
			}
			// Within 60 px either side of body_ofs_x counts as arrived. Outside it tagRang is the
			// distance and tagVec points toward the target, changed only while grounded. Example:
			// body_ofs_x 388, target 460 gives tagRang 72 and tagVec.X +1.
			if (mFlip)
			{
				if (mTarget.X < body_ofs_x - 60f)
				{
					tagRang = Math.Abs(body_ofs_x - mTarget.X);
					if (mState_j == 0)
					{
						tagVec.X = -1f;
						tagVec.Y = 0f;
						System.Console.WriteLine("Dist " + tagRang);
					}
				}
				else if (mTarget.X > body_ofs_x + 60f)
				{
					tagRang = Math.Abs(mTarget.X - body_ofs_x);
					if (mState_j == 0)
					{
						tagVec.X = 1f;
						tagVec.Y = 0f;
						System.Console.WriteLine("Dist " + tagRang);
					}
				}
				else
				{
					tagRang = 0f;
					if (tagRangY < 50f && isTouch)
					{
						ElravoFState elravoFState = mStateF;
						switch (elravoFState)
						{
							case ElravoFState.Normal:
								mStateF = ElravoFState.Contact;
								break;
							case ElravoFState.Contact:
								mStateF = ElravoFState.Predation;
								break;
							case ElravoFState.Predation:
								mStateF = ElravoFState.Catch;
								break;
							case ElravoFState.Catch:
								mStateF = ElravoFState.Attack;
								break;
							case ElravoFState.Attack:
								mStateF = ElravoFState.Normal;
								break;
						}
					}
				}
			}
			else if (mTarget.X > body_ofs_x + 60f)
			{
				tagRang = Math.Abs(mTarget.X - body_ofs_x);
				if (mState_j == 0)
				{
					tagVec.X = 1f;
					tagVec.Y = 0f;
					System.Console.WriteLine("Dist " + tagRang);
				}
			}
			else if (mTarget.X < body_ofs_x - 60f)
			{
				tagRang = Math.Abs(body_ofs_x - mTarget.X);
				if (mState_j == 0)
				{
					tagVec.X = -1f;
					tagVec.Y = 0f;
					System.Console.WriteLine("Dist " + tagRang);
				}
			}
			else
			{
				// Arrived: a touch less than 50 px away vertically steps the face cycle Normal,
				// Contact, Predation, Catch, Attack, back to Normal; other states stay as they
				// are.
				tagRang = 0f;
				if (tagRangY < 50f && isTouch)
				{
					ElravoFState elravoFState = mStateF;
					switch (elravoFState)
					{
						case ElravoFState.Normal:
							mStateF = ElravoFState.Contact;
							break;
						case ElravoFState.Contact:
							mStateF = ElravoFState.Predation;
							break;
						case ElravoFState.Predation:
							mStateF = ElravoFState.Catch;
							break;
						case ElravoFState.Catch:
							mStateF = ElravoFState.Attack;
							break;
						case ElravoFState.Attack:
							mStateF = ElravoFState.Normal;
							break;
					}
				}
			}
			if (tagRang > 300f)
			{
				tagRang = 300f;
			}
			// isSuna holds while not eating and mTarget.Y exceeds grnd_h by more than half the
			// scaled body height.
			if (!isEat && grnd_h + mBodySize[1] / 2 * mScale < mTarget.Y)
			{
				isSuna = true;
			}
			else
			{
				isSuna = false;
			}
			// SetState runs after the distances and flags above are fresh.
			SetState();
			// Running overrides SetState's choice and speeds the body animation by 3 extra ticks.
			if (isRun)
			{
				anm_ptn_f = 0;
				anm_ptn_b = 2;
				mState = 1;
				anm_frame2 += 3f;
			}
			// anm_cnt cycles 0..6 through anm_wait; each time a wait passes the face frame
			// toggles, and on each return to frame 0 during Predation2 one of three sounds plays
			// at random.
			anm_frame++;
			if (anm_cnt > 6)
			{
				anm_cnt = 0;
			}
			if (anm_frame > anm_wait[anm_cnt])
			{
				anm_frame = 0;
				anm_cnt++;
				anm_ptn_f2++;
				if (anm_ptn_f2 > 1)
				{
					anm_ptn_f2 = 0;
					if (mStateF == ElravoFState.Predation2)
					{
						int n = CUtil.Rand % 3;
						switch (n)
						{
							case 0:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taberu1_Wav, 1.0f, true);
								break;
							case 1:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taberu2_Wav, 1.0f, true);
								break;
							case 2:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taberu3_Wav, 1.0f, true);
								break;
						}
					}
				}
			}
			// Example: run pattern 2 waits 30 with anm_acc 1; at 3 ticks per update plus walking
			// speed, the body frame flips about every 8 to 10 updates.
			if ((int)anm_frame2 > (float)anm_wait2[anm_ptn_b] * anm_acc)
			{
				anm_frame2 = 0f;
				anm_ptn_b2++;
				if (anm_ptn_b2 > 1)
				{
					anm_ptn_b2 = 0;
				}
			}
			// Must follow SetState and the frame steps so the offsets match the tiles drawn below.
			head_ofs[0] = ptn_hp_ofs[anm_ptn_f, anm_ptn_f2, 0];
			head_ofs[1] = ptn_hp_ofs[anm_ptn_f, anm_ptn_f2, 1];
			body_ofs[1] = ptn_b_ofs[anm_ptn_b, anm_ptn_b2, 1];
			// Each tick adds 2.5 toward the target, and the later 0.6 damping settles mAcc.X at
			// 3.75, so the dog moves about 6.25 px per tick.
			if (mState == 1 && !isRun)
			{
				mAcc.X += tagVec.X * 50.0f * 0.05f;
				anm_frame2 += Math.Abs(mAcc.X) * 0.125f; 
			}
            // Jump: a one-time upward impulse of 0.03 per pixel of |mPos.Y + 200 - mTarget.Y| (6
            // when the target is level), then phase 2 pulls back 0.294 per tick.
            if (mState_j == 1)
            {
                mAcc.Y -= Math.Abs(mPos.Y + 200f - mTarget.Y) * 0.03f;
                mState_j = 2;
                anm_frame2 = anm_frame2 + 3f;
            }
            else
            {
				// After the isSuna phase, a small negative pull moves the dog back toward grnd_h
				// until the ground check below ends the phase.
				if (!isSuna && mState_s == 1)
				{
					mAcc.Y += -0.98f * 0.2f;
				}
                else if (mState_j == 2)
                {
                    mAcc.Y += 9.8f * 0.03f;
                }
                else
                {
                    mAcc.Y += 0.98f * 0.2f;
                }
                anm_frame2 = anm_frame2 + 3f;
            }
			// Saved before moving so the edge checks can restore X.
			mPos_old = mPos;
			mPos += mAcc;
			mAcc.X *= 0.6f;
			// Recomputed at the new position for the edge checks.
			if (mFlip)
			{
				body_ofs_x = mPos.X - (mBodySize[0] - head_ofs[0]) * mScale + mHeadSize[0] * mScale;
			}
			else
			{
				body_ofs_x = mPos.X - head_ofs[0] * mScale;
			}
			// Past either limit the move is undone and head_ofs2 slides away from that edge
			// instead; h_ofs_flg records which side was pushed.
			if (body_ofs_x > stage_w + ElravoApp.mpInstance.mStgColWidthH + 40)
			{
				if (head_ofs_val[0] == 0f)
				{
					head_ofs_val[0] = 3f;
					h_ofs_flg = 1;
				}
				head_ofs2[0] -= head_ofs_val[0];
				mPos.X = mPos_old.X;
			}
			else if (body_ofs_x < stage_w - ElravoApp.mpInstance.mStgColWidthH - 40)
			{
				if (head_ofs_val[0] == 0f)
				{
					head_ofs_val[0] = 3f;
					h_ofs_flg = 2;
				}
				head_ofs2[0] += head_ofs_val[0];
				mPos.X = mPos_old.X;
			}
			// Past 10 px the step drops to 2. With the 1 px decay below, steady pushing reaches
			// the 20 px limit after about 15 ticks.
			if (h_ofs_flg == 1 && head_ofs2[0] < -10f)
			{
				head_ofs_val[0] = 2f;
			}
			else if (h_ofs_flg == 2 && head_ofs2[0] > 10f)
			{
				head_ofs_val[0] = 2f;
			}
			// At the limit the slide stops and, if an edge push caused it, the stage changes;
			// h_ofs_flg reset means one change per push.
			if (head_ofs2[0] > 20f)
			{
				head_ofs2[0] = 20f;
				head_ofs_val[0] = 0f;
				if (h_ofs_flg != 0)
				{
					int n;
					n = StageManger.mpInstance.ChangeStage(true);
					// On a real change, the dog is placed beside the stage centre, mTagWait 0
					// makes it retarget where it stands next tick, a random sound plays, and the
					// manager moves it between stages.
					if (n != this.mStg)
					{
						mPos.X = stage_w + ElravoApp.mpInstance.mStgColWidthH;
						mTagWait = 0;
						switch (CUtil.Rand % 3)
						{
							case 0:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar1_Wav, 1.0f, true);
								break;
							case 1:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar2_Wav, 1.0f, true);
								break;
							case 2:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar3_Wav, 1.0f, true);
								break;
						}
						StageManger.mpInstance.ChageStgDog(this.mStg, n, this);
					}
					this.mStg = n;
				}
				h_ofs_flg = 0;
			}
			else if (head_ofs2[0] < -20f)
			{
				head_ofs2[0] = -20f;
				head_ofs_val[0] = 0f;
				if (h_ofs_flg != 0)
				{
					int n;
					n = StageManger.mpInstance.ChangeStage(false);
					if (n != this.mStg)
					{
						mPos.X = stage_w - ElravoApp.mpInstance.mStgColWidthH;
						mTagWait = 0;
						switch (CUtil.Rand % 3)
						{
							case 0:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar1_Wav, 1.0f, true);
								break;
							case 1:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar2_Wav, 1.0f, true);
								break;
							case 2:
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar3_Wav, 1.0f, true);
								break;
						}
						StageManger.mpInstance.ChageStgDog(this.mStg, n, this);
					}
					this.mStg = n;
				}
				h_ofs_flg = 0;
			}
			// The slide eases back toward 0 by 1 px per tick.
			if (head_ofs2[0] > 0f)
			{
				head_ofs2[0] -= 1;
			}
			else if (head_ofs2[0] < 0f)
			{
				head_ofs2[0] += 1;
			}
			// Floors: isSuna at grnd_h + 60; normally grnd_h, where landing ends the jump and
			// restores the standing pattern; while mState_s is 1, reaching grnd_h from below ends
			// that phase.
			if (isSuna)
			{
				if (mPos.Y >= grnd_h + 60)
				{
					mPos.Y = grnd_h + 60;
					mAcc.Y = 0;
				}
			}
			else if (mState_s == 0)
			{
				if (mPos.Y >= grnd_h)
				{
					mPos.Y = grnd_h;
				    if (mState_j != 0)
				    {
						mState = 0;
						anm_ptn_b = 0;
						mTarget.X = body_ofs_x;
				    }
					mState_j = 0;
					mAcc.Y = 0;
					mTarget.Y = grnd_h;
					isJump = false;
				}
			}
			else if (mPos.Y <= grnd_h)
			{
				mPos.Y = grnd_h;
				mState_s = 0;
				mAcc.Y = 0;
			}
	        // Facing follows the last horizontal direction, which keeps its value while the dog is
	        // arrived or airborne.
	        if (tagVec.X > 0f)
	        {
		        mFlip = true;
	        }
	        else
	        {
		        mFlip = false;
	        }
			// Off-screen dogs keep simulating but skip the sprite updates.
			mSprite.mStg = mStg;
			if (mStg != StageManger.mpInstance.mViewTargrt)
			{
				return;
			}
			// Head x adds the full slide; y lifts by the head offset and the body's vertical
			// offset; tiles come from ptn_f_num.
			if (mFlip)
			{
				mSprite.UpdateHead(mPos.X - (mBodySize[0] - head_ofs[0]) * mScale + mHeadSize[0] * mScale + head_ofs2[0], mPos.Y - (float)head_ofs[1] * mScale - (float)body_ofs[1] * mScale, mHeadSize[0], mHeadSize[1], mScale, 0f, ptn_f_num[anm_ptn_f, anm_ptn_f2, 0], ptn_f_num[anm_ptn_f, anm_ptn_f2, 1], mFlip);
			}
			else
			{
				mSprite.UpdateHead(mPos.X - (float)head_ofs[0] * mScale + head_ofs2[0], mPos.Y - (float)head_ofs[1] * mScale - (float)body_ofs[1] * mScale, mHeadSize[0], mHeadSize[1], mScale, 0f, ptn_f_num[anm_ptn_f, anm_ptn_f2, 0], ptn_f_num[anm_ptn_f, anm_ptn_f2, 1], mFlip);
			}
			// The body moves only half the slide, so the head leads the body at a stage edge.
			if (mFlip)
			{
				mSprite.UpdateBody(mPos.X + (float)body_ofs[0] - (mBodySize[0] - mHeadSize[0]) * mScale + head_ofs2[0] / 2f, mPos.Y + body_ofs[1], mBodySize[0], mBodySize[1], mScale, 0f, ptn_b_num[anm_ptn_b, anm_ptn_b2, 0], ptn_b_num[anm_ptn_b, anm_ptn_b2, 1], mFlip);
				return;
			}
			mSprite.UpdateBody(mPos.X + (float)body_ofs[0] + head_ofs2[0] / 2f, mPos.Y + body_ofs[1], mBodySize[0], mBodySize[1], mScale, 0f, ptn_b_num[anm_ptn_b, anm_ptn_b2, 0], ptn_b_num[anm_ptn_b, anm_ptn_b2, 1], mFlip);
		}
	}
}
