/*
 * Provides two parallel 17-slot integer tables, filled once by the static constructor. Each index
 * is one entry: mItemId holds its value and mItemType its type code.
 */
using PSM_Pygmy_Lib;

namespace DraraNex
{
	// オブジェ用のマトリックステーブル
	static public class StgItemList
	{
		// itemIdテーブル
		static public int[] mItemId;
		/// <summary>
		/// Every slot is set to 0 below, so all seventeen entries share one type.
		/// </summary>
		static public int[] mItemType;	// アイテムの種類（コインかスコア用）

		// static コンストラクタの作成
		static StgItemList()
		{
			// 領域確保
			mItemId = new int[17];
			mItemType = new int[17];

			// データ入力
			mItemId[ 0]   = 132;
			mItemType[0]  = 0;
			mItemId[ 1]   = 131;
			mItemType[1]  = 0;

			mItemId[ 2]   = 156;
			mItemType[2]  = 0;
			mItemId[ 3]   = 158;
			mItemType[3]  = 0;
			mItemId[ 4]   = 154;
			mItemType[4]  = 0;
			mItemId[ 5]   = 153;
			mItemType[5]  = 0;
			mItemId[ 6]   = 152;
			mItemType[6]  = 0;
			mItemId[ 7]   = 151;
			mItemType[7]  = 0;
			mItemId[ 8]   = 150;
			mItemType[8]  = 0;
			mItemId[ 9]   = 149;
			mItemType[9]  = 0;
			mItemId[10]   = 148;
			mItemType[10] = 0;

			mItemId[11]   = 137;
			mItemType[11] = 0;
			mItemId[12]   = 145;
			mItemType[12] = 0;
			mItemId[13]   = 113;
			mItemType[13] = 0;
			mItemId[14]   = 146;
			mItemType[14] = 0;
			// Slots 14, 15 and 16 all hold 146, so a pick that gives every slot an equal chance
			// lands on 146 three times as often as on any other single value.
			mItemId[15]   = 146;	// アイテム抽選用のダミー
			mItemType[15] = 0;
			mItemId[16]   = 146;	// アイテム抽選用のダミー
			mItemType[16] = 0;
		}
	}
}
