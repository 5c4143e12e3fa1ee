
/*
 * Builds a static lookup of 60 gallery entries, each naming a texture index plus a column and row
 * on that texture; GalleryItem only holds a name and detail text.
 */
namespace DraraNex
{
	public class GalleryItem
	{
		public string mName;
		public string mDetail;
	}
	public static class GalleryItemList
	{
		public static int[] mTexId; // テクスチャID.
		public static int[][] mTexPos; // テクスチャ座標.

		static GalleryItemList()
		{
			// Both arrays must be sized and each inner pair allocated before the SetInfo calls,
			// which write into them.
			mTexId = new int[60];
			mTexPos = new int[60][];
			for (int i = 0; i < 60; i++)
			{
				mTexPos[i] = new int[2];
			}
			// Entry n maps to texture n / 25, column n % 5 and row (n % 25) / 5; for example 37
			// gives texture 1, column 2, row 2. Texture 2 fills only rows 0 and 1.
			SetInfo(0, 0, 0, 0);
			SetInfo(1, 0, 1, 0);
			SetInfo(2, 0, 2, 0);
			SetInfo(3, 0, 3, 0);
			SetInfo(4, 0, 4, 0);
			SetInfo(5, 0, 0, 1);
			SetInfo(6, 0, 1, 1);
			SetInfo(7, 0, 2, 1);
			SetInfo(8, 0, 3, 1);
			SetInfo(9, 0, 4, 1);
			SetInfo(10, 0, 0, 2);
			SetInfo(11, 0, 1, 2);
			SetInfo(12, 0, 2, 2);
			SetInfo(13, 0, 3, 2);
			SetInfo(14, 0, 4, 2);
			SetInfo(15, 0, 0, 3);
			SetInfo(16, 0, 1, 3);
			SetInfo(17, 0, 2, 3);
			SetInfo(18, 0, 3, 3);
			SetInfo(19, 0, 4, 3);
			SetInfo(20, 0, 0, 4);
			SetInfo(21, 0, 1, 4);
			SetInfo(22, 0, 2, 4);
			SetInfo(23, 0, 3, 4);
			SetInfo(24, 0, 4, 4);
			SetInfo(25, 1, 0, 0);
			SetInfo(26, 1, 1, 0);
			SetInfo(27, 1, 2, 0);
			SetInfo(28, 1, 3, 0);
			SetInfo(29, 1, 4, 0);
			SetInfo(30, 1, 0, 1);
			SetInfo(31, 1, 1, 1);
			SetInfo(32, 1, 2, 1);
			SetInfo(33, 1, 3, 1);
			SetInfo(34, 1, 4, 1);
			SetInfo(35, 1, 0, 2);
			SetInfo(36, 1, 1, 2);
			SetInfo(37, 1, 2, 2);
			SetInfo(38, 1, 3, 2);
			SetInfo(39, 1, 4, 2);
			SetInfo(40, 1, 0, 3);
			SetInfo(41, 1, 1, 3);
			SetInfo(42, 1, 2, 3);
			SetInfo(43, 1, 3, 3);
			SetInfo(44, 1, 4, 3);
			SetInfo(45, 1, 0, 4);
			SetInfo(46, 1, 1, 4);
			SetInfo(47, 1, 2, 4);
			SetInfo(48, 1, 3, 4);
			SetInfo(49, 1, 4, 4);
			SetInfo(50, 2, 0, 0);
			SetInfo(51, 2, 1, 0);
			SetInfo(52, 2, 2, 0);
			SetInfo(53, 2, 3, 0);
			SetInfo(54, 2, 4, 0);
			SetInfo(55, 2, 0, 1);
			SetInfo(56, 2, 1, 1);
			SetInfo(57, 2, 2, 1);
			SetInfo(58, 2, 3, 1);
			SetInfo(59, 2, 4, 1);
		}

		/// <summary>
		/// Writes entry n with no range check, so n must lie in 0 to 59.
		/// </summary>
		private static void SetInfo(int n, int id, int x, int y)
		{
			mTexId[n] = id;
			mTexPos[n][0] = x;
			mTexPos[n][1] = y;
		}
	}
}
