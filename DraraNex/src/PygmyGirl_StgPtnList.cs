/*
 * Builds a fixed table of seven stage patterns the first time StgPtnList is used. Each pattern is
 * a count of objects plus that many pairs of integers. StgPattern holds one pattern's data. The
 * static constructor first gives every used row its two-int array, and only then fills the values,
 * because writing a value into a row with no array would throw NullReferenceException.
 */
using PSM_Pygmy_Lib;

namespace DraraNex
{
	// ステージパターン 
	public class StgPattern
	{
		/// <summary>
		/// Number of rows in mObjPos that have arrays and values; loops over a pattern should stop
		/// here, not at mObjPos.Length, because the rows after it stay null.
		/// </summary>
		public int mObjNum;
		/// <summary>
		/// Fixed at seven rows, the largest count any pattern uses; an mObjNum above 7 would make
		/// the allocation loop throw IndexOutOfRangeException.
		/// </summary>
		public int[][] mObjPos =	new int[7][];	// X人数分生成しておく
	};
	static public class StgPtnList
	{
		/// <summary>
		/// Indexed by pattern number 0 to 6 and fully filled before any outside code can read it.
		/// </summary>
		static public StgPattern[]	mStgPtn;

		// static コンストラクタ　作成
		static StgPtnList()
		{
			// 領域確保
			mStgPtn = new StgPattern[7];
			// Every slot is null right after the array is created, so each needs its own instance
			// before its fields can be set.
			mStgPtn[0] = new StgPattern();
			mStgPtn[1] = new StgPattern();
			mStgPtn[2] = new StgPattern();
			mStgPtn[3] = new StgPattern();
			mStgPtn[4] = new StgPattern();
			mStgPtn[5] = new StgPattern();
			mStgPtn[6] = new StgPattern();

			// 0
			mStgPtn[0].mObjNum = 4;
			// Gives each used row two ints, both 0 until set below; for pattern 0, rows 0 to 3 get
			// arrays and rows 4 to 6 stay null.
			for (int i = 0; i < mStgPtn[0].mObjNum; i++)
			{
				mStgPtn[0].mObjPos[i] = new int[2];
			}

			// 1
			mStgPtn[1].mObjNum = 4;
			for (int i = 0; i < mStgPtn[1].mObjNum; i++)
			{
				mStgPtn[1].mObjPos[i] = new int[2];
			}

			// 2
			mStgPtn[2].mObjNum = 4;
			for (int i = 0; i < mStgPtn[2].mObjNum; i++)
			{
				mStgPtn[2].mObjPos[i] = new int[2];
			}

			// 3
			mStgPtn[3].mObjNum = 4;
			for (int i = 0; i < mStgPtn[3].mObjNum; i++)
			{
				mStgPtn[3].mObjPos[i] = new int[2];
			}

			// 4
			mStgPtn[4].mObjNum = 4;
			for (int i = 0; i < mStgPtn[4].mObjNum; i++)
			{
				mStgPtn[4].mObjPos[i] = new int[2];
			}

			// 5
			mStgPtn[5].mObjNum = 7;
			// Patterns 5 and 6 use all seven rows, so none of their rows stays null.
			for (int i = 0; i < mStgPtn[5].mObjNum; i++)
			{
				mStgPtn[5].mObjPos[i] = new int[2];
			}

			// 6
			mStgPtn[6].mObjNum = 7;
			for (int i = 0; i < mStgPtn[6].mObjNum; i++)
			{
				mStgPtn[6].mObjPos[i] = new int[2];
			}

			// ---------------------------------------
			// ここからデータ入力！
			// ---------------------------------------

			// テストパターン
			mStgPtn[0].mObjPos[0][0] = -2;
			// In every pattern, index 0 of an entry lies between -3 and 3 and index 1 between 0
			// and 6; for example, row 0 of pattern 0 is (-2, 4).
			mStgPtn[0].mObjPos[0][1] = 4;
			mStgPtn[0].mObjPos[1][0] = -1;
			mStgPtn[0].mObjPos[1][1] = 2;
			mStgPtn[0].mObjPos[2][0] = 0;
			mStgPtn[0].mObjPos[2][1] = 0;
			mStgPtn[0].mObjPos[3][0] = 2;
			mStgPtn[0].mObjPos[3][1] = 2;

			// ひし形
			mStgPtn[1].mObjPos[0][0] = -3;
			// Entries pair up by the sign of index 0: (-3, 2) with (3, 2), and (-2, 0) with (2,
			// 0).
			mStgPtn[1].mObjPos[0][1] = 2;
			mStgPtn[1].mObjPos[1][0] = -2;
			mStgPtn[1].mObjPos[1][1] = 0;
			mStgPtn[1].mObjPos[2][0] = 2;
			mStgPtn[1].mObjPos[2][1] = 0;
			mStgPtn[1].mObjPos[3][0] = 3;
			mStgPtn[1].mObjPos[3][1] = 2;

			// ハートっぽいやつ
			mStgPtn[2].mObjPos[0][0] = -3;
			mStgPtn[2].mObjPos[0][1] = 2;
			mStgPtn[2].mObjPos[1][0] = 0;
			mStgPtn[2].mObjPos[1][1] = 0;
			mStgPtn[2].mObjPos[2][0] = 2;
			mStgPtn[2].mObjPos[2][1] = 2;
			mStgPtn[2].mObjPos[3][0] = 3;
			mStgPtn[2].mObjPos[3][1] = 4;

			// 主みたい
			mStgPtn[3].mObjPos[0][0] = -2;
			// Pattern 4 keeps these index-0 values but runs index 1 in reverse, 6, 4, 2, 0 instead
			// of 0, 2, 4, 6.
			mStgPtn[3].mObjPos[0][1] = 0;
			mStgPtn[3].mObjPos[1][0] = -1;
			mStgPtn[3].mObjPos[1][1] = 2;
			mStgPtn[3].mObjPos[2][0] = 0;
			mStgPtn[3].mObjPos[2][1] = 4;
			mStgPtn[3].mObjPos[3][0] = 2;
			mStgPtn[3].mObjPos[3][1] = 6;

			// 反主
			mStgPtn[4].mObjPos[0][0] = -2;
			mStgPtn[4].mObjPos[0][1] = 6;
			mStgPtn[4].mObjPos[1][0] = -1;
			mStgPtn[4].mObjPos[1][1] = 4;
			mStgPtn[4].mObjPos[2][0] = 0;
			mStgPtn[4].mObjPos[2][1] = 2;
			mStgPtn[4].mObjPos[3][0] = 2;
			mStgPtn[4].mObjPos[3][1] = 0;

			// 趣味に走ります
			mStgPtn[5].mObjPos[0][0] = -1;
			// Index 1 climbs by one per row from 0 to 6, while index 0 steps -1, -2, -3, -2, -1,
			// -2, -3.
			mStgPtn[5].mObjPos[0][1] = 0;
			mStgPtn[5].mObjPos[1][0] = -2;
			mStgPtn[5].mObjPos[1][1] = 1;
			mStgPtn[5].mObjPos[2][0] = -3;
			mStgPtn[5].mObjPos[2][1] = 2;
			mStgPtn[5].mObjPos[3][0] = -2;
			mStgPtn[5].mObjPos[3][1] = 3;
			mStgPtn[5].mObjPos[4][0] = -1;
			mStgPtn[5].mObjPos[4][1] = 4;
			mStgPtn[5].mObjPos[5][0] = -2;
			mStgPtn[5].mObjPos[5][1] = 5;
			mStgPtn[5].mObjPos[6][0] = -3;
			mStgPtn[5].mObjPos[6][1] = 6;

			// The seven entries all have index 1 equal to 0, and index 0 runs from -3 to 3 in
			// steps of one.
			mStgPtn[6].mObjPos[0][0] = -3;
			mStgPtn[6].mObjPos[0][1] = 0;
			mStgPtn[6].mObjPos[1][0] = -2;
			mStgPtn[6].mObjPos[1][1] = 0;
			mStgPtn[6].mObjPos[2][0] = -1;
			mStgPtn[6].mObjPos[2][1] = 0;
			mStgPtn[6].mObjPos[3][0] = 0;
			mStgPtn[6].mObjPos[3][1] = 0;
			mStgPtn[6].mObjPos[4][0] = 1;
			mStgPtn[6].mObjPos[4][1] = 0;
			mStgPtn[6].mObjPos[5][0] = 2;
			mStgPtn[6].mObjPos[5][1] = 0;
			mStgPtn[6].mObjPos[6][0] = 3;
			mStgPtn[6].mObjPos[6][1] = 0;
		}

	}
}
