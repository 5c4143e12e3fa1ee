/*
 * Game progress is kept in the platform persistent memory block and mirrored in static fields:
 * furthest stage reached, death count, and a three-state flag for each of 60 items. Initialize
 * must run first, since it loads the block that Update later patches and writes back. Day and
 * death counts are read as 16-bit values at offsets 1 and 3, and item states as one byte each from
 * offset 5. SetResult and Reset save on their own; ItemDelete only changes the fields.
 */
using System;
using System.Text;
using Sce.PlayStation.Core;

namespace DraraNex
{
	public static class CSaveData
	{
		public const string DEFAULT_DATA_FILE_PATH = "/Application/res/data/";
		public const string CURRENT_DATA_FILE_PATH = "/Documents/";

		public static int mDayCount;
		public static int mDieCount;
		public static bool[] mItemComp = new bool[60];
		public static bool[] mItemLook = new bool[60];
		private const int ADDR_DAY_COUNT = 1;		//ステージ到達数のアドレス
		private const int ADDR_DIE_COUNT = 3;		//死亡数のアドレス
		private const int ADDR_ITEM = 5;			//ステージアイテムのアドレス
		private static byte[] persistentMemoryData;
		
		#region セーブデータ初期化処理

		/**********************************
			セーブデータの初期化処理
		 **********************************/
		
		public static void Initialize()
		{
			//セーブデータの取得
			persistentMemoryData = Sce.PlayStation.Core.Environment.PersistentMemory.Read();

			//ステージ到達状況
			byte[] day = new byte[2];
			for(int i=0;i<2;i++)
			{
				day[i] = persistentMemoryData[ADDR_DAY_COUNT + i];
			}
			mDayCount = BitConverter.ToInt16(day, 0);

			//死亡数
			byte[] die = new byte[2];
			for(int i=0;i<2;i++)
			{
				die[i] = persistentMemoryData[ADDR_DIE_COUNT + i];
			}
			mDieCount = BitConverter.ToInt16(die, 0);

			//アイテム
			for(int i=0;i<60;i++)
			{
				// Byte 0 means not obtained, 1 means obtained but not seen, and any other value
				// means both obtained and seen.
				if(persistentMemoryData[ADDR_ITEM+i] == 0)
				{
					mItemComp[i] = false;
					mItemLook[i] = false;
				}else if(persistentMemoryData[ADDR_ITEM + i] == 1)
				{
					mItemComp[i] = true;
					mItemLook[i] = false;
				}else
				{
					mItemComp[i] = true;
					mItemLook[i] = true;
				}
			}
		}
		
		#endregion
		
		public static int ItemCount()
		{
			int count = 0;
			for( int i = 0; i < 60; i++ )
			{
				if( mItemComp[i] == true ) count++;
			}
			return count;
		}

		/**********************************
			セーブデータに書き込む処理
		 **********************************/
		
		public static void Update()
		{
			//記録を書き込む
			byte[] b_day = BitConverter.GetBytes(mDayCount);
			for(int i=0;i<b_day.Length;i++)
			{
				persistentMemoryData[ADDR_DAY_COUNT + i] = b_day[i];
			}
			//死亡数
			byte[] b_die = BitConverter.GetBytes(mDieCount);
			for(int i=0;i<b_die.Length;i++)
			{
				persistentMemoryData[ADDR_DIE_COUNT + i] = b_die[i];
			}
			//アイテム
			for(int i=0;i<60;i++)
			{
				// Item bytes are rebuilt from the flags, so after a write each one is 0, 1 or 2.
				if(mItemComp[i] == true)
				{
					if(mItemLook[i] == true)
						persistentMemoryData[ADDR_ITEM+i] = 2;
					else
						persistentMemoryData[ADDR_ITEM+i] = 1;
				}else
				{
					persistentMemoryData[ADDR_ITEM+i] = 0;
				}
			}
			Sce.PlayStation.Core.Environment.PersistentMemory.Write(persistentMemoryData);
		}

		// ステージ結果の設定
		public static void SetResult( int day )
		{
			// Keeps the best stage reached, counts one more death (held at 9999), and saves at
			// once.
			if( mDayCount < day )
			{
				mDayCount = day;
			}
			mDieCount++;
			if( mDieCount >= 9999 )
			{
				mDieCount = 9999;
			}
			Update();
		}
		
		public static void Reset()
		{
			mDayCount = 0;
			mDieCount = 0;
			// Only mItemComp is cleared; Update writes 0 for any item not obtained, so the stored
			// seen state is lost too, while mItemLook keeps its values in memory.
			for( int i = 0; i < 60; i++ )
			{
				mItemComp[i] = false;
			}
			Update();
		}
		
		
		public static int ItemDeleteCheck()
		{
			// Returns -1 when no item is held, otherwise the index of a held item picked by
			// RandDelete. Without the count check, RandDelete would keep recursing with no item to
			// find.
			int rtn = -1;
			if( CSaveData.ItemCount() != 0 )
			{
				rtn = CSaveData.RandDelete( (CUtil.Rand % 60) );
				
			}
			return rtn;
		}
		
		public static void ItemDelete( int no )
		{
			// Nothing changes when no item is held, and the change is not saved until Update runs.
			if( CSaveData.ItemCount() != 0 )
			{
				CSaveData.mItemComp[no] = false;
				CSaveData.mItemLook[no] = false;
			}
		}
		
		public static int RandDelete( int rnd )
		{
			// Draws random indices, recursing until one lands on a held item, so callers must make
			// sure at least one item is held.
			if( mItemComp[rnd] == true )
			{
				return rnd;
			}
			return RandDelete( (CUtil.Rand % 60) );
		}
		
	}
}
