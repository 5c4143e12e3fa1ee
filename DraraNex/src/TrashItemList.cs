/*
 * Holds the item IDs that WoodObj.CreateTrash chooses between by index, each with equal chance.
 */
namespace DraraNex
{
	/// <summary>
	/// ゴミリスト
	/// </summary>
	public static class TrashItemList
	{
		public static int[]	mItemId;
		
		static TrashItemList()
		{
			mItemId	= new int[14];
			mItemId	= new int[]{
			76,
			78,
			79,
			80,
			81,
			84,
			85,
			86,
			87,
			88,
			89,
			91,
			92,
			93,
			};
		}
	}
}
