/*
 * Holds one 19-slot integer table, mStgTexId, which the static constructor fills once on the
 * class's first use.
 */
using PSM_Pygmy_Lib;

namespace DraraNex
{
	// オブジェ用のマトリックステーブル
	static public class StgObjList
	{
		// texIdテーブル
		static public int[] mStgTexId;

		// static コンストラクタの作成
		static StgObjList()
		{
			// 領域確保
			mStgTexId = new int[19];

			// データ入力
			mStgTexId[ 0] = 157;
			// Slots 2 to 16 hold the same values as slots 2 to 16 of StgItemList.mItemId, while
			// slots 0 and 1 differ and slots 17 and 18 have no counterpart there.
			mStgTexId[ 1] = 155;
			mStgTexId[ 2] = 156;
			mStgTexId[ 3] = 158;
			mStgTexId[ 4] = 154;
			mStgTexId[ 5] = 153;
			mStgTexId[ 6] = 152;
			mStgTexId[ 7] = 151;
			mStgTexId[ 8] = 150;
			mStgTexId[ 9] = 149;
			mStgTexId[10] = 148;
			mStgTexId[11] = 137;
			mStgTexId[12] = 145;
			mStgTexId[13] = 113;
			mStgTexId[14] = 146;
			mStgTexId[15] = 146;
			mStgTexId[16] = 146;
			mStgTexId[17] = 160;
			mStgTexId[18] = 131;
		}
	}
}
