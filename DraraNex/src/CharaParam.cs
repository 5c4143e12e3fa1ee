/*
 * Builds one fixed table of 200 sprite settings that the whole program shares through the public
 * static mParams array, addressed by integer index. The static constructor gives every slot a
 * fresh SpriteParams before CharaParam is first used, so LoadFilename can write into any slot by
 * index without creating it. LoadFilename has to be called explicitly. It gives most slots an
 * image filename; many also get a SetParam call with seven numbers, followed by scale, per-index
 * offset, SetNuts and SetCD values. Slots it never writes keep whatever the SpriteParams
 * constructor set.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace DraraNex
{
	/// <summary>
	/// Static, so exactly one table exists for the program, and a change to any entry is seen by
	/// every reader of mParams.
	/// </summary>
	public static class CharaParam
	{
		/// <summary>
		/// Slot count of the table. LoadFilename writes up to index 199, so the table is exactly
		/// full. An entry past that index needs this constant raised, or the write throws
		/// IndexOutOfRangeException.
		/// </summary>
		public const int PARAMS_NUM = 200;

		// パラメーター配列を確保.
		public static SpriteParams[] mParams;
		/// <summary>
		/// Runs once, before the first use of CharaParam, and allocates the array plus one
		/// SpriteParams per slot. The slots must exist before LoadFilename runs, because it assigns
		/// fields such as mFilename on mParams[i] directly. If SpriteParams is a class, leaving
		/// this out would make those writes throw NullReferenceException.
		/// </summary>
		static CharaParam()
		{
			mParams = new SpriteParams[PARAMS_NUM];
			// Covers every slot from 0 to PARAMS_NUM - 1, including the ranges LoadFilename never
			// touches, so no slot is left unallocated.
			for(int i = 0; i < PARAMS_NUM; i++)
			{
				mParams[i] = new SpriteParams();
			}
		}

		// パラメーター配列を初期化.
		public static void LoadFilename()
		{
			// ひとこま.
			mParams[0].SetParam("hitokoma01.png", 3, 2, 5, 0, 0, 0, 0);
			// Only index 0 of this entry gets a scale, through the indexed three-argument form.
			// Indices 1 to 4 get no SetScale call at all, unlike entries 2 and 7 to 17, which use
			// the two-argument form.
			mParams[0].SetScale(0, 0.52f, 0.22f);

			// A bare-filename entry sets only mFilename. Every other SpriteParams field stays as
			// the constructor left it.
			mParams[1].mFilename = "hitokoma02.png";
			// Every SetParam call in this method keeps one rule: the third number never exceeds
			// the product of the first two. For example, here 5 is at most 3 * 2 = 6, and at index
			// 110 the 32 equals 8 * 4. In each entry SetParam is also the first call on that slot,
			// before any SetScale, SetOfs, SetNuts or SetCD.
			mParams[2].SetParam("hitokoma03.png", 3, 2, 5, 0, 0, 0, 0);
			// The two-argument SetScale takes no index, unlike the indexed call on entry 0.
			// Entries 7 to 17 repeat this same 1.00, 0.50 pair.
			mParams[2].SetScale(1.00f, 0.50f);

			// Slots 3 to 6 are bare filenames, so they get no SetParam or scale call.
			mParams[3].mFilename = "hitokoma04.png";
			mParams[4].mFilename = "hitokoma05.png";
			mParams[5].mFilename = "hitokoma06.png";
			mParams[6].mFilename = "hitokoma07.png";
			// Slots 7 to 17 share one pattern: the numbers 3, 2, 5, then four zeros, then scale
			// 1.00, 0.50. For slots 0 to 17 the number in the hitokoma filename is always the
			// index plus one, e.g. slot 17 takes hitokoma18.
			mParams[7].SetParam("hitokoma08.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[7].SetScale(1.00f, 0.50f);
			mParams[8].SetParam("hitokoma09.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[8].SetScale(1.00f, 0.50f);
			mParams[9].SetParam("hitokoma10.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[9].SetScale(1.00f, 0.50f);
			mParams[10].SetParam("hitokoma11.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[10].SetScale(1.00f, 0.50f);
			mParams[11].SetParam("hitokoma12.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[11].SetScale(1.00f, 0.50f);
			mParams[12].SetParam("hitokoma13.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[12].SetScale(1.00f, 0.50f);
			mParams[13].SetParam("hitokoma14.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[13].SetScale(1.00f, 0.50f);
			mParams[14].SetParam("hitokoma15.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[14].SetScale(1.00f, 0.50f);
			mParams[15].SetParam("hitokoma16.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[15].SetScale(1.00f, 0.50f);
			mParams[16].SetParam("hitokoma17.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[16].SetScale(1.00f, 0.50f);
			mParams[17].SetParam("hitokoma18.png", 3, 2, 5, 0, 0, 0, 0);
			mParams[17].SetScale(1.00f, 0.50f);
			// Slots 18 and 19 are bare filenames that sit just before the loop-filled block
			// starting at 20.
			mParams[18].mFilename = "air01.png";
			mParams[19].mFilename = "zimen01.png";
			// Eight passes fill eight contiguous groups of eight slots, covering indices 20 to 83.
			// Group g (1 to 8) starts at 20 + 8 * (g - 1) and uses the elravo_bg name whose two
			// digits are g. Pass i writes position i of every group at once.
			for (int i = 0; i < 8; i++)
			{
				// The concatenation puts the number after the extension. With i = 0, slot 20 gets
				// "elravo_bg01.png1". With i = 7, slot 27 gets "elravo_bg01.png8" and slot 83 gets
				// "elravo_bg08.png8".
				mParams[ 20 + i].mFilename = "elravo_bg01.png"+(i+1);
				mParams[ 28 + i].mFilename = "elravo_bg02.png"+(i+1);
				mParams[ 36 + i].mFilename = "elravo_bg03.png"+(i+1);
				mParams[ 44 + i].mFilename = "elravo_bg04.png"+(i+1);
				mParams[ 52 + i].mFilename = "elravo_bg05.png"+(i+1);
				mParams[ 60 + i].mFilename = "elravo_bg06.png"+(i+1);
				mParams[ 68 + i].mFilename = "elravo_bg07.png"+(i+1);
				// The last group ends at 76 + 7 = 83. Slots 84 to 109 are never written in this
				// method and keep their constructor values.
				mParams[ 76 + i].mFilename = "elravo_bg08.png"+(i+1);
			}
			
			// This entry has the largest first two numbers in the table, 8 and 4, and its third
			// number 32 equals their product.
			mParams[110].SetParam("genso01.png", 8, 4, 32, 0, 0, 0, 0);
			mParams[110].SetScale(1.00f, 0.60f);
			mParams[111].SetParam("haike01.png", 4, 2, 8, 0, 0, 0, 0);
			// Here the first three numbers are all 1, with no scale, offset or other call after
			// SetParam.
			mParams[112].SetParam("kukki.png", 1, 1, 1, 0, 0, 0, 0);
			// The first entry with 1 in all of the last four numbers. Every entry in this method
			// that calls SetCD or SetNuts passes 1 as the last two numbers, and every entry
			// passing 1 there calls SetCD. Entries 113, 137, 146, 148 to 158 and 160 all keep this
			// pairing.
			mParams[113].SetParam("haike03.png", 3, 2, 6, 1, 1, 1, 1);
			// The two-argument SetScale comes first and the indexed call for index 5 follows it.
			// Entry 132 uses the same order.
			mParams[113].SetScale(0.45f, 0.25f);
			mParams[113].SetScale(5, 0.50f, 0.40f);
			// Indices 0 to 5 each get offset 0, 80, one call per index of the six. The fifth
			// number of SetParam is 1 here, as it is in every entry that calls SetOfs.
			mParams[113].SetOfs(0, 0, 80);
			mParams[113].SetOfs(1, 0, 80);
			mParams[113].SetOfs(2, 0, 80);
			mParams[113].SetOfs(3, 0, 80);
			mParams[113].SetOfs(4, 0, 80);
			mParams[113].SetOfs(5, 0, 80);
			// Indices 0 to 4 share 105, 105, 210, 210. In every SetCD call in this method, the
			// third and fourth numbers are close to twice the first and second, e.g. 80, 80 beside
			// 160, 160 at index 5.
			mParams[113].SetCD(0, 105, 105, 210, 210);
			mParams[113].SetCD(1, 105, 105, 210, 210);
			mParams[113].SetCD(2, 105, 105, 210, 210);
			mParams[113].SetCD(3, 105, 105, 210, 210);
			mParams[113].SetCD(4, 105, 105, 210, 210);
			// Index 5 differs from indices 0 to 4 both here and in its indexed scale above.
			mParams[113].SetCD(5, 80, 80, 160, 160);

			// Slots 114 to 118 share 4, 2, 8 and take no further calls. Slot 119 uses 3, 2, 6.
			mParams[114].SetParam("haike04.png", 4, 2, 8, 0, 0, 0, 0);
			mParams[115].SetParam("haike05.png", 4, 2, 8, 0, 0, 0, 0);
			mParams[116].SetParam("haike06.png", 4, 2, 8, 0, 0, 0, 0);
			mParams[117].SetParam("haike07.png", 4, 2, 8, 0, 0, 0, 0);
			mParams[118].SetParam("haike08.png", 4, 2, 8, 0, 0, 0, 0);
			mParams[119].SetParam("haike09.png", 3, 2, 6, 0, 0, 0, 0);

			// Slots 120 to 144 mostly take scale 1.00, 0.50 followed by per-index offsets. Slots
			// 125 and 133 take no SetScale call.
			mParams[120].SetParam("hantenari01.png", 5, 3, 15, 0, 0, 0, 0);
			mParams[120].SetScale(1.00f, 0.50f);
			// The third number is 26 against 6 * 5 = 30, so offsets can reach index 25. The SetOfs
			// calls below skip indices 10 and 11.
			mParams[121].SetParam("mitoryuboku01.png", 6, 5, 26, 1, 1, 0, 0);
			mParams[121].SetScale(1.00f, 0.50f);
			mParams[121].SetOfs(0, -3, 41);
			mParams[121].SetOfs(1, 3, 40);
			mParams[121].SetOfs(2, -5, 30);
			mParams[121].SetOfs(3, 4, 30);
			mParams[121].SetOfs(4, 2, 20);
			mParams[121].SetOfs(5, -3, 21);
			mParams[121].SetOfs(6, 0, 24);
			mParams[121].SetOfs(7, -5, 19);
			mParams[121].SetOfs(8, -5, 22);
			mParams[121].SetOfs(9, 2, 23);
			mParams[121].SetOfs(12, -14, 32);
			mParams[121].SetOfs(13, 18, 40);
			mParams[121].SetOfs(14, -7, 44);
			mParams[121].SetOfs(15, 20, 36);
			mParams[121].SetOfs(16, 14, 36);
			mParams[121].SetOfs(17, -19, 35);
			mParams[121].SetOfs(18, 11, 38);
			mParams[121].SetOfs(19, -12, 37);
			mParams[121].SetOfs(20, -2, 37);
			mParams[121].SetOfs(21, -7, 37);
			mParams[121].SetOfs(22, -19, 35);
			mParams[121].SetOfs(23, -18, 35);
			mParams[121].SetOfs(24, -12, 36);
			mParams[121].SetOfs(25, -20, 36);
			// The third number 18 equals 6 * 3, and SetOfs covers every index from 0 to 17 with no
			// gaps.
			mParams[122].SetParam("rakuyoju01.png", 6, 3, 18, 1, 1, 0, 0);
			mParams[122].SetScale(1.00f, 0.50f);
			mParams[122].SetOfs(0, -17, 26);
			mParams[122].SetOfs(1, 10, 13);
			mParams[122].SetOfs(2, -24, 13);
			mParams[122].SetOfs(3, -16, 24);
			mParams[122].SetOfs(4, 10, 11);
			mParams[122].SetOfs(5, -26, 22);
			mParams[122].SetOfs(6, 2, 27);
			mParams[122].SetOfs(7, 2, 9);
			mParams[122].SetOfs(8, -2, 22);
			mParams[122].SetOfs(9, 4, 24);
			mParams[122].SetOfs(10, 3, 5);
			mParams[122].SetOfs(11, -5, 19);
			mParams[122].SetOfs(12, -4, 8);
			mParams[122].SetOfs(13, -1, 11);
			mParams[122].SetOfs(14, -4, 10);
			mParams[122].SetOfs(15, -2, 13);
			mParams[122].SetOfs(16, 1, 6);
			mParams[122].SetOfs(17, -1, 6);
			// Every offset here has y = 50, while x varies between -6 and 5.
			mParams[123].SetParam("rakuyoju02.png", 6, 3, 18, 1, 1, 0, 0);
			mParams[123].SetScale(1.00f, 0.50f);
			mParams[123].SetOfs(0, -4, 50);
			mParams[123].SetOfs(1, -2, 50);
			mParams[123].SetOfs(2, -2, 50);
			mParams[123].SetOfs(3, -5, 50);
			mParams[123].SetOfs(4, -4, 50);
			mParams[123].SetOfs(5, -4, 50);
			mParams[123].SetOfs(6, -2, 50);
			mParams[123].SetOfs(7, 1, 50);
			mParams[123].SetOfs(8, -1, 50);
			mParams[123].SetOfs(9, 3, 50);
			mParams[123].SetOfs(10, -1, 50);
			mParams[123].SetOfs(11, 0, 50);
			mParams[123].SetOfs(12, 3, 50);
			mParams[123].SetOfs(13, -5, 50);
			mParams[123].SetOfs(14, 2, 50);
			mParams[123].SetOfs(15, 5, 50);
			mParams[123].SetOfs(16, -6, 50);
			mParams[123].SetOfs(17, 2, 50);
			// The third number is 23 against 8 * 3 = 24. SetOfs covers 0 to 13 and 16 to 22,
			// skipping indices 14 and 15.
			mParams[124].SetParam("sabotenkinoko01.png", 8, 3, 23, 1, 1, 0, 0);
			mParams[124].SetScale(1.00f, 0.60f);
			mParams[124].SetOfs(0, 5, 26);
			mParams[124].SetOfs(1, 11, 26);
			mParams[124].SetOfs(2, 2, 25);
			mParams[124].SetOfs(3, 6, 24);
			mParams[124].SetOfs(4, 3, 26);
			mParams[124].SetOfs(5, 8, 24);
			mParams[124].SetOfs(6, 10, 23);
			mParams[124].SetOfs(7, -9, 24);
			mParams[124].SetOfs(8, -12, 25);
			mParams[124].SetOfs(9, -5, 24);
			mParams[124].SetOfs(10, -9, 23);
			mParams[124].SetOfs(11, -9, 23);
			mParams[124].SetOfs(12, -8, 25);
			mParams[124].SetOfs(13, -9, 24);
			mParams[124].SetOfs(16, -1, 26);
			mParams[124].SetOfs(17, -9, 25);
			mParams[124].SetOfs(18, 4, 26);
			mParams[124].SetOfs(19, -2, 25);
			mParams[124].SetOfs(20, -2, 25);
			mParams[124].SetOfs(21, -4, 22);
			mParams[124].SetOfs(22, -2, 22);
			// This entry takes no SetScale call. Its offsets include a negative y, -21 at index 2.
			mParams[125].SetParam("seityosyoku01.png", 3, 4, 12, 1, 1, 0, 0);
			mParams[125].SetOfs(0, -2, 10);
			mParams[125].SetOfs(1, 1, 2);
			mParams[125].SetOfs(2, 1, -21);
			mParams[125].SetOfs(3, -1, 30);
			mParams[125].SetOfs(4, 1, 25);
			mParams[125].SetOfs(5, 4, 17);
			mParams[125].SetOfs(6, -2, 30);
			mParams[125].SetOfs(7, 0, 29);
			mParams[125].SetOfs(8, -1, 27);
			mParams[125].SetOfs(9, -2, 19);
			mParams[125].SetOfs(10, 8, 14);
			mParams[125].SetOfs(11, 0, 11);
			// Four indexed scales, one for each index 0 to 3, and no offsets. The fifth number is
			// 0, matching the rule that only entries passing 1 there call SetOfs.
			mParams[126].SetParam("taiyou01.png", 2, 2, 4, 0, 0, 0, 0);
			mParams[126].SetScale(0, 0.62f, 0.32f);
			mParams[126].SetScale(1, 0.52f, 0.22f);
			mParams[126].SetScale(2, 0.54f, 0.24f);
			mParams[126].SetScale(3, 0.58f, 0.28f);
			// The third number 15 equals 5 * 3, and SetOfs covers every index 0 to 14.
			mParams[127].SetParam("zyouryoku01.png", 5, 3, 15, 1, 1, 0, 0);
			mParams[127].SetScale(1.00f, 0.50f);
			mParams[127].SetOfs(0, -4, 21);
			mParams[127].SetOfs(1, 12, 19);
			mParams[127].SetOfs(2, 8, 20);
			mParams[127].SetOfs(3, -15, 18);
			mParams[127].SetOfs(4, 20, 20);
			mParams[127].SetOfs(5, -4, 15);
			mParams[127].SetOfs(6, 7, 13);
			mParams[127].SetOfs(7, 0, 20);
			mParams[127].SetOfs(8, -1, 19);
			mParams[127].SetOfs(9, 0, 15);
			mParams[127].SetOfs(10, 0, 20);
			mParams[127].SetOfs(11, 0, 15);
			mParams[127].SetOfs(12, 0, 16);
			mParams[127].SetOfs(13, -3, 16);
			mParams[127].SetOfs(14, 1, 14);
			mParams[128].SetParam("kutsu01.png", 3, 2, 6, 1, 1, 0, 0);
			mParams[128].SetScale(1.00f, 0.50f);
			mParams[128].SetOfs(0, 6, 13);
			mParams[128].SetOfs(1, 5, 16);
			mParams[128].SetOfs(2, 7, 15);
			mParams[128].SetOfs(3, 9, 12);
			mParams[128].SetOfs(4, 7, 15);
			mParams[128].SetOfs(5, 5, 16);

			// Slots 129 and 130 each have a third number of 2, so only indices 0 and 1 take
			// offsets.
			mParams[129].SetParam("obj01.png", 2, 1, 2, 1, 1, 0, 0);
			mParams[129].SetScale(1.00f, 0.50f);
			mParams[129].SetOfs(0, 0, 50);
			mParams[129].SetOfs(1, 0, 50);
			mParams[130].SetParam("obj02.png", 2, 1, 2, 1, 1, 0, 0);
			mParams[130].SetScale(1.00f, 0.50f);
			mParams[130].SetOfs(0, 2, 27);
			mParams[130].SetOfs(1, -5, 24);
			// The third number is 20. SetOfs covers 0 and 4 to 19, skipping 1 to 3, and uses y =
			// 60 instead of 40 at indices 12 and 16.
			mParams[131].SetParam("obj03.png", 4, 5, 20, 1, 1, 0, 0);
			mParams[131].SetScale(1.00f, 0.50f);
			mParams[131].SetOfs(0, 0, 40);
			mParams[131].SetOfs(4, 0, 40);
			mParams[131].SetOfs(5, 0, 40);
			mParams[131].SetOfs(6, 0, 40);
			mParams[131].SetOfs(7, 0, 40);
			mParams[131].SetOfs(8, 0, 40);
			mParams[131].SetOfs(9, 0, 40);
			mParams[131].SetOfs(10, 0, 40);
			mParams[131].SetOfs(11, 0, 40);
			mParams[131].SetOfs(12, 0, 60);
			mParams[131].SetOfs(13, 0, 40);
			mParams[131].SetOfs(14, 0, 40);
			mParams[131].SetOfs(15, 0, 40);
			mParams[131].SetOfs(16, 0, 60);
			mParams[131].SetOfs(17, 0, 40);
			mParams[131].SetOfs(18, 0, 40);
			mParams[131].SetOfs(19, 0, 40);
			// The third number 7 is one below 4 * 2. Indexed scales at 2 and 4 follow the shared
			// pair, and offsets cover 0 to 6.
			mParams[132].SetParam("obj04.png", 4, 2, 7, 1, 1, 0, 0);
			mParams[132].SetScale(1.00f, 0.50f);
			mParams[132].SetScale(2, 0.60f, 0.30f);
			mParams[132].SetScale(4, 0.70f, 0.30f);
			mParams[132].SetOfs(0, -1, -1);
			mParams[132].SetOfs(1, 2, 38);
			mParams[132].SetOfs(2, -10, -3);
			mParams[132].SetOfs(3, -4, 13);
			mParams[132].SetOfs(4, -5, 59);
			mParams[132].SetOfs(5, 1, 27);
			mParams[132].SetOfs(6, -34, 47);
			// This entry takes no SetScale call. All ten indices 0 to 9 share offset 0, 50.
			mParams[133].SetParam("obj05.png", 5, 2, 10, 1, 1, 0, 0);
			mParams[133].SetOfs(0, 0, 50);
			mParams[133].SetOfs(1, 0, 50);
			mParams[133].SetOfs(2, 0, 50);
			mParams[133].SetOfs(3, 0, 50);
			mParams[133].SetOfs(4, 0, 50);
			mParams[133].SetOfs(5, 0, 50);
			mParams[133].SetOfs(6, 0, 50);
			mParams[133].SetOfs(7, 0, 50);
			mParams[133].SetOfs(8, 0, 50);
			mParams[133].SetOfs(9, 0, 50);
			// Slots 134 to 139 share 2, 2, 4 and scale 1.00, 0.50, with one offset per index 0 to
			// 3.
			mParams[134].SetParam("kinoko.png", 2, 2, 4, 1, 1, 0, 0);
			mParams[134].SetScale(1.00f, 0.50f);
			mParams[134].SetOfs(0, -3, 21);
			mParams[134].SetOfs(1, -3, 19);
			mParams[134].SetOfs(2, 6, 15);
			mParams[134].SetOfs(3, 5, 19);
			mParams[135].SetParam("kusa01.png", 2, 2, 4, 1, 1, 0, 0);
			mParams[135].SetScale(1.00f, 0.50f);
			mParams[135].SetOfs(0, 4, 20);
			mParams[135].SetOfs(1, -1, 24);
			mParams[135].SetOfs(2, -1, 18);
			mParams[135].SetOfs(3, 1, 23);
			mParams[136].SetParam("kusa02.png", 2, 2, 4, 1, 1, 0, 0);
			mParams[136].SetScale(1.00f, 0.50f);
			mParams[136].SetOfs(0, -3, 25);
			mParams[136].SetOfs(1, -16, 25);
			mParams[136].SetOfs(2, -4, 22);
			mParams[136].SetOfs(3, -1, 22);
			// The only slot in 134 to 139 with 1 in its last two numbers, and so the only one of
			// them that takes SetNuts and SetCD.
			mParams[137].SetParam("kusa03.png", 2, 2, 4, 1, 1, 1, 1);
			mParams[137].SetScale(1.00f, 0.50f);
			mParams[137].SetOfs(0, 0, 11);
			mParams[137].SetOfs(1, -1, 10);
			mParams[137].SetOfs(2, -1, 15);
			mParams[137].SetOfs(3, 1, 21);
			mParams[137].SetNuts(0, 20, -6, -20, -5);
			mParams[137].SetNuts(1, 19, -9, -19, -6);
			mParams[137].SetNuts(2, 21, -14, 15, -9);
			mParams[137].SetNuts(3, 19, -9, -23, -8);
			mParams[137].SetCD(0, 37, 23, 73, 46);
			mParams[137].SetCD(1, 39, 27, 80, 54);
			mParams[137].SetCD(2, 38, 31, 74, 62);
			mParams[137].SetCD(3, 44, 32, 91, 69);
			mParams[138].SetParam("kusa04.png", 2, 2, 4, 1, 1, 0, 0);
			mParams[138].SetScale(1.00f, 0.50f);
			mParams[138].SetOfs(0, -2, 40);
			mParams[138].SetOfs(1, -1, 40);
			mParams[138].SetOfs(2, 5, 40);
			mParams[138].SetOfs(3, -3, 40);
			mParams[139].SetParam("kusa05.png", 2, 2, 4, 1, 1, 0, 0);
			mParams[139].SetScale(1.00f, 0.50f);
			mParams[139].SetOfs(0, -3, 43);
			mParams[139].SetOfs(1, -3, 41);
			mParams[139].SetOfs(2, -3, 51);
			mParams[139].SetOfs(3, 0, 53);

			// Slots 140 and 141 pass 1 as the fifth number but call no SetOfs. The rule therefore
			// runs one way only: every SetOfs caller passes 1, but not every entry passing 1 calls
			// SetOfs.
			mParams[140].SetParam("kinomi01.png", 4, 3, 12, 1, 1, 0, 0);
			mParams[140].SetScale(1.00f, 0.50f);
			mParams[141].SetParam("kinomi02.png", 2, 1, 2, 1, 1, 0, 0);
			mParams[141].SetScale(1.00f, 0.50f);
			mParams[142].SetParam("kinomi03.png", 2, 1, 2, 1, 1, 0, 0);
			mParams[142].SetScale(1.00f, 0.50f);
			mParams[142].SetOfs(0, -6, 40);
			mParams[142].SetOfs(1, 7, 40);
			mParams[143].SetParam("kinomi04.png", 2, 1, 2, 1, 1, 0, 0);
			mParams[143].SetScale(1.00f, 0.50f);
			mParams[143].SetOfs(0, 1, 40);
			mParams[143].SetOfs(1, 1, 40);
			mParams[144].SetParam("kinomi05.png", 2, 1, 2, 1, 1, 0, 0);
			mParams[144].SetScale(1.00f, 0.50f);
			mParams[144].SetOfs(0, 1, 40);
			mParams[144].SetOfs(1, 1, 40);
			mParams[145].SetParam("wave.png", 4, 2, 8, 0, 0, 0, 0);
			// The third number 3 is below 2 * 2. The fourth number is 0, unlike most neighbours,
			// while the last three are 1. SetNuts here uses 0 for its last two values at every
			// index.
			mParams[146].SetParam("hunsui01.png", 2, 2, 3, 0, 1, 1, 1);
			mParams[146].SetScale(0.60f, 0.30f);
			mParams[146].SetOfs(0, 0, 40);
			mParams[146].SetOfs(1, 0, 40);
			mParams[146].SetOfs(2, 0, 40);
			mParams[146].SetNuts(0, -3, -15, 0, 0);
			mParams[146].SetNuts(1, -4, -5, 0, 0);
			mParams[146].SetNuts(2, 0, -3, 0, 0);
			mParams[146].SetCD(0, 70, 70, 140, 140);
			mParams[146].SetCD(1, 70, 70, 140, 140);
			mParams[146].SetCD(2, 70, 70, 140, 140);
			// Same first three numbers as 146, but its last two are 0, and it calls neither
			// SetNuts nor SetCD.
			mParams[147].SetParam("hunsui02.png", 2, 2, 3, 0, 1, 0, 0);
			mParams[147].SetScale(0, 0.70f, 0.40f);
			mParams[147].SetScale(1, 1.00f, 0.50f);
			mParams[147].SetScale(2, 0.90f, 0.50f);
			mParams[147].SetOfs(0, 0, 40);
			mParams[147].SetOfs(1, 0, 40);
			mParams[147].SetOfs(2, 0, 40);

			// Twelve indices, 0 to 11, each with its own scale, offset, SetNuts and SetCD call.
			// All four groups use the same index set.
			mParams[148].SetParam("wood01.png", 3, 4, 12, 1, 1, 1, 1);
			mParams[148].SetScale(0, 0.70f, 0.30f);
			mParams[148].SetScale(1, 0.60f, 0.30f);
			mParams[148].SetScale(2, 0.50f, 0.30f);
			mParams[148].SetScale(3, 0.50f, 0.30f);
			mParams[148].SetScale(4, 0.50f, 0.30f);
			mParams[148].SetScale(5, 0.50f, 0.30f);
			mParams[148].SetScale(6, 0.52f, 0.32f);
			mParams[148].SetScale(7, 0.72f, 0.32f);
			mParams[148].SetScale(8, 0.57f, 0.37f);
			mParams[148].SetScale(9, 0.50f, 0.30f);
			mParams[148].SetScale(10, 0.73f, 0.33f);
			mParams[148].SetScale(11, 0.55f, 0.35f);
			mParams[148].SetOfs(0, -12, 51);
			mParams[148].SetOfs(1, 7, 61);
			mParams[148].SetOfs(2, -10, 72);
			mParams[148].SetOfs(3, -10, 74);
			mParams[148].SetOfs(4, 1, 76);
			mParams[148].SetOfs(5, 4, 74);
			mParams[148].SetOfs(6, 7, 76);
			mParams[148].SetOfs(7, -9, 52);
			mParams[148].SetOfs(8, 24, 67);
			mParams[148].SetOfs(9, 2, 75);
			mParams[148].SetOfs(10, 1, 51);
			mParams[148].SetOfs(11, -23, 70);
			mParams[148].SetNuts(0, 19, -18, -15, 1);
			mParams[148].SetNuts(1, 20, -33, -8, -22);
			mParams[148].SetNuts(2, -24, -49, 22, -15);
			mParams[148].SetNuts(3, -22, -48, 14, -3);
			mParams[148].SetNuts(4, -7, -24, 12, 17);
			mParams[148].SetNuts(5, -21, -54, 9, -52);
			mParams[148].SetNuts(6, 46, -40, -49, 18);
			mParams[148].SetNuts(7, 12, -23, -17, 6);
			mParams[148].SetNuts(8, -24, -24, 33, -1);
			mParams[148].SetNuts(9, -24, -47, 6, -37);
			mParams[148].SetNuts(10, 26, -16, -37, 14);
			mParams[148].SetNuts(11, 24, -69, 9, -8);
			mParams[148].SetCD(0, 31, 60, 59, 120);
			mParams[148].SetCD(1, 31, 62, 60, 130);
			mParams[148].SetCD(2, 37, 80, 60, 160);
			mParams[148].SetCD(3, 38, 76, 60, 160);
			mParams[148].SetCD(4, 31, 76, 60, 158);
			mParams[148].SetCD(5, 32, 76, 60, 160);
			mParams[148].SetCD(6, 67, 83, 138, 166);
			mParams[148].SetCD(7, 28, 60, 55, 121);
			mParams[148].SetCD(8, 31, 71, 77, 146);
			mParams[148].SetCD(9, 33, 80, 66, 163);
			mParams[148].SetCD(10, 46, 61, 95, 120);
			mParams[148].SetCD(11, 51, 80, 96, 158);
			// Slots 149 to 152 each use the numbers 2, 2, 3 and describe indices 0 to 2 in every
			// group of calls.
			mParams[149].SetParam("wood02.png", 2, 2, 3, 1, 1, 1, 1);
			mParams[149].SetScale(0, 0.55f, 0.25f);
			mParams[149].SetScale(1, 0.58f, 0.28f);
			mParams[149].SetScale(2, 0.52f, 0.22f);
			mParams[149].SetOfs(0, 3, 66);
			mParams[149].SetOfs(1, 5, 69);
			mParams[149].SetOfs(2, 13, 76);
			mParams[149].SetNuts(0, -9, -29, 33, 3);
			mParams[149].SetNuts(1, 2, 5, 23, 41);
			mParams[149].SetNuts(2, -7, -9, 17, 34);
			mParams[149].SetCD(0, 52, 82, 105, 163);
			mParams[149].SetCD(1, 42, 77, 84, 156);
			mParams[149].SetCD(2, 40, 77, 83, 166);
			mParams[150].SetParam("wood03.png", 2, 2, 3, 1, 1, 1, 1);
			mParams[150].SetScale(1.00f, 0.70f);
			mParams[150].SetOfs(0, -3, 27);
			mParams[150].SetOfs(1, -3, 26);
			mParams[150].SetOfs(2, -2, 26);
			mParams[150].SetNuts(0, -7, -10, 4, 3);
			mParams[150].SetNuts(1, 8, -12, -7, -1);
			mParams[150].SetNuts(2, 8, -2, -8, -6);
			mParams[150].SetCD(0, 23, 29, 46, 59);
			mParams[150].SetCD(1, 25, 29, 49, 59);
			mParams[150].SetCD(2, 24, 28, 47, 57);
			mParams[151].SetParam("wood04.png", 2, 2, 3, 1, 1, 1, 1);
			mParams[151].SetScale(0.60f, 0.30f);
			mParams[151].SetOfs(0, 2, 67);
			mParams[151].SetOfs(1, 3, 65);
			mParams[151].SetOfs(2, 2, 69);
			mParams[151].SetNuts(0, -4, -14, 17, 17);
			mParams[151].SetNuts(1, -9, -21, 18, 20);
			mParams[151].SetNuts(2, 6, -18, -11, 16);
			mParams[151].SetCD(0, 30, 71, 60, 146);
			mParams[151].SetCD(1, 26, 71, 52, 144);
			mParams[151].SetCD(2, 26, 72, 52, 147);
			mParams[152].SetParam("wood05.png", 2, 2, 3, 1, 1, 1, 1);
			mParams[152].SetScale(1.00f, 0.50f);
			mParams[152].SetOfs(0, 5, 31);
			mParams[152].SetOfs(1, 1, 24);
			mParams[152].SetOfs(2, 2, 28);
			mParams[152].SetNuts(0, 14, -12, -9, 3);
			mParams[152].SetNuts(1, 7, -9, -12, -1);
			mParams[152].SetNuts(2, -8, -5, 11, 0);
			mParams[152].SetCD(0, 24, 31, 50, 65);
			mParams[152].SetCD(1, 23, 27, 46, 55);
			mParams[152].SetCD(2, 22, 29, 45, 59);
			// Slots 153 and 156 use 2, 2, 4, so each group runs over indices 0 to 3.
			mParams[153].SetParam("wood06.png", 2, 2, 4, 1, 1, 1, 1);
			mParams[153].SetScale(1.00f, 0.50f);
			mParams[153].SetOfs(0, 1, 33);
			mParams[153].SetOfs(1, -8, 36);
			mParams[153].SetOfs(2, -2, 26);
			mParams[153].SetOfs(3, -6, 36);
			mParams[153].SetNuts(0, 11, -19, -25, 9);
			mParams[153].SetNuts(1, 14, -6, -25, 1);
			mParams[153].SetNuts(2, -20, -2, 18, -1);
			mParams[153].SetNuts(3, 30, -9, -22, 3);
			mParams[153].SetCD(0, 34, 35, 70, 74);
			mParams[153].SetCD(1, 35, 37, 70, 78);
			mParams[153].SetCD(2, 34, 31, 66, 63);
			mParams[153].SetCD(3, 35, 39, 73, 81);
			// Slots 154 and 155 use 3, 2, 6, and each group of calls covers indices 0 to 5.
			mParams[154].SetParam("wood07.png", 3, 2, 6, 1, 1, 1, 1);
			mParams[154].SetScale(0, 0.70f, 0.30f);
			mParams[154].SetScale(1, 0.65f, 0.35f);
			mParams[154].SetScale(2, 0.75f, 0.35f);
			mParams[154].SetScale(3, 0.68f, 0.38f);
			mParams[154].SetScale(4, 0.68f, 0.38f);
			mParams[154].SetScale(5, 0.78f, 0.38f);
			mParams[154].SetOfs(0, -10, 56);
			mParams[154].SetOfs(1, -16, 64);
			mParams[154].SetOfs(2, -13, 54);
			mParams[154].SetOfs(3, -3, 64);
			mParams[154].SetOfs(4, -17, 61);
			mParams[154].SetOfs(5, -11, 54);
			mParams[154].SetNuts(0, -47, -46, 45, -36);
			mParams[154].SetNuts(1, 47, -26, -43, 1);
			mParams[154].SetNuts(2, 22, -38, -34, -6);
			mParams[154].SetNuts(3, -36, -18, 22, -17);
			mParams[154].SetNuts(4, -49, -42, 36, -29);
			mParams[154].SetNuts(5, 19, -40, -5, -21);
			mParams[154].SetCD(0, 53, 57, 105, 118);
			mParams[154].SetCD(1, 58, 62, 113, 128);
			mParams[154].SetCD(2, 41, 59, 74, 117);
			mParams[154].SetCD(3, 47, 63, 91, 130);
			mParams[154].SetCD(4, 61, 61, 121, 125);
			mParams[154].SetCD(5, 40, 59, 79, 116);
			mParams[155].SetParam("wood08.png", 3, 2, 6, 1, 1, 1, 1);
			mParams[155].SetScale(0, 0.52f, 0.30f);
			mParams[155].SetScale(1, 0.56f, 0.30f);
			mParams[155].SetScale(2, 0.56f, 0.30f);
			mParams[155].SetScale(3, 0.50f, 0.30f);
			mParams[155].SetScale(4, 0.52f, 0.30f);
			mParams[155].SetScale(5, 0.52f, 0.30f);
			mParams[155].SetOfs(0, 2, 81);
			mParams[155].SetOfs(1, -1, 72);
			mParams[155].SetOfs(2, 5, 69);
			mParams[155].SetOfs(3, 6, 79);
			mParams[155].SetOfs(4, 1, 86);
			mParams[155].SetOfs(5, 6, 79);
			mParams[155].SetNuts(0, -19, -69, 23, 28);
			mParams[155].SetNuts(1, 15, -62, -23, -11);
			mParams[155].SetNuts(2, -1, -50, -17, -12);
			mParams[155].SetNuts(3, -11, -66, 18, -16);
			mParams[155].SetNuts(4, -1, -60, 10, -30);
			mParams[155].SetNuts(5, -22, -76, 22, -29);
			mParams[155].SetCD(0, 27, 83, 52, 168);
			mParams[155].SetCD(1, 25, 79, 50, 161);
			mParams[155].SetCD(2, 23, 74, 46, 152);
			mParams[155].SetCD(3, 22, 89, 45, 180);
			mParams[155].SetCD(4, 27, 85, 55, 174);
			mParams[155].SetCD(5, 25, 87, 51, 177);
			mParams[156].SetParam("wood09.png", 2, 2, 4, 1, 1, 1, 1);
			mParams[156].SetScale(0, 0.70f, 0.40f);
			mParams[156].SetScale(1, 0.70f, 0.40f);
			mParams[156].SetScale(2, 0.85f, 0.45f);
			mParams[156].SetScale(3, 0.88f, 0.48f);
			mParams[156].SetOfs(0, 0, 46);
			mParams[156].SetOfs(1, -3, 56);
			mParams[156].SetOfs(2, -18, 42);
			mParams[156].SetOfs(3, 9, 41);
			mParams[156].SetNuts(0, -13, -60, 32, 5);
			mParams[156].SetNuts(1, -9, -59, 30, -26);
			mParams[156].SetNuts(2, -10, -42, 24, -4);
			mParams[156].SetNuts(3, 2, -42, -16, -14);
			mParams[156].SetCD(0, 38, 66, 79, 122);
			mParams[156].SetCD(1, 34, 67, 69, 136);
			mParams[156].SetCD(2, 31, 55, 63, 109);
			mParams[156].SetCD(3, 24, 51, 49, 104);

			// The third number 7 against 3 * 3 = 9. Index 0 takes a 1.00, 0.50 scale, while 1 to 6
			// take smaller values.
			mParams[157].SetParam("wood10.png", 3, 3, 7, 1, 1, 1, 1);
			mParams[157].SetScale(0, 1.00f, 0.50f);
			mParams[157].SetScale(1, 0.55f, 0.25f);
			mParams[157].SetScale(2, 0.52f, 0.22f);
			mParams[157].SetScale(3, 0.54f, 0.24f);
			mParams[157].SetScale(4, 0.54f, 0.24f);
			mParams[157].SetScale(5, 0.58f, 0.28f);
			mParams[157].SetScale(6, 0.58f, 0.28f);
			mParams[157].SetOfs(0, -5, 36);
			mParams[157].SetOfs(1, -11, 73);
			mParams[157].SetOfs(2, 4, 77);
			mParams[157].SetOfs(3, -22, 75);
			mParams[157].SetOfs(4, 15, 75);
			mParams[157].SetOfs(5, 2, 69);
			mParams[157].SetOfs(6, -9, 72);
			mParams[157].SetNuts(0, -8, -10, 2, -5);
			mParams[157].SetNuts(1, -13, -43, 32, -25);
			mParams[157].SetNuts(2, -15, -71, 8, -52);
			mParams[157].SetNuts(3, -15, -61, 6, -51);
			mParams[157].SetNuts(4, -17, -65, 10, -60);
			mParams[157].SetNuts(5, -17, -53, 9, -49);
			mParams[157].SetNuts(6, 14, -55, -8, -51);
			mParams[157].SetCD(0, 21, 43, 38, 89);
			mParams[157].SetCD(1, 54, 83, 108, 167);
			mParams[157].SetCD(2, 40, 86, 82, 174);
			mParams[157].SetCD(3, 51, 82, 97, 169);
			mParams[157].SetCD(4, 38, 82, 79, 166);
			mParams[157].SetCD(5, 29, 79, 59, 159);
			mParams[157].SetCD(6, 23, 79, 44, 158);
			// Last of the wood entries. Like the others, it has one scale, offset, SetNuts and
			// SetCD call per index.
			mParams[158].SetParam("wood11.png", 2, 2, 4, 1, 1, 1, 1);
			mParams[158].SetScale(0, 0.66f, 0.30f);
			mParams[158].SetScale(1, 0.60f, 0.30f);
			mParams[158].SetScale(2, 0.58f, 0.30f);
			mParams[158].SetScale(3, 0.68f, 0.30f);
			mParams[158].SetOfs(0, -2, 61);
			mParams[158].SetOfs(1, 17, 72);
			mParams[158].SetOfs(2, -1, 70);
			mParams[158].SetOfs(3, -14, 64);
			mParams[158].SetNuts(0, -12, 58, 10, 56);
			mParams[158].SetNuts(1, -20, 65, 46, 67);
			mParams[158].SetNuts(2, -36, 67, 34, 69);
			mParams[158].SetNuts(3, -40, 59, 17, 60);
			mParams[158].SetCD(0, 21, 67, 38, 134);
			mParams[158].SetCD(1, 40, 74, 86, 149);
			mParams[158].SetCD(2, 33, 75, 68, 151);
			mParams[158].SetCD(3, 41, 68, 81, 136);
			// Scale 1.00, 1.00 here and at slots 161 and 175 keeps both values equal, while most
			// scaled entries use a smaller second value. The third number is 20 against 8 * 3 =
			// 24.
			mParams[159].SetParam("unk.png", 8, 3, 20, 0, 0, 0, 0);
			mParams[159].SetScale(1.00f, 1.00f);

			// One index only, index 0, which takes both an offset and CD. The numbers 0, 1, 1, 1
			// satisfy both the SetOfs rule and the SetCD pairing above.
			mParams[160].SetParam("gomibako.png", 1, 1, 1, 0, 1, 1, 1);
			mParams[160].SetScale(1.00f, 0.50f);
			mParams[160].SetOfs(0, 0, 30);
			mParams[160].SetCD(0, 40, 40, 80, 80);

			// The fifth number is 1, with an offset but no CD, which matches its last two numbers
			// being 0.
			mParams[161].SetParam("mizu01.png", 1, 1, 1, 0, 1, 0, 0);
			mParams[161].SetScale(1.00f, 1.00f);
			mParams[161].SetOfs(0, 0, 50);

			// Slots 162 to 168 are never written in this method and keep their constructor values.
			// Hitokoma numbering resumes here at 19.
			mParams[169].SetParam("hitokoma19.png", 2, 2, 4, 0, 0, 0, 0);
			mParams[169].SetScale(0.62f, 0.32f);
			mParams[170].SetParam("hitokoma20.png", 2, 2, 4, 0, 0, 0, 0);
			mParams[170].SetScale(1.00f, 0.50f);
			mParams[171].mFilename = "hitokoma21.png";
			mParams[172].SetParam("hitokoma22.png", 2, 1, 2, 0, 0, 0, 0);
			mParams[172].SetScale(0.48f, 0.28f);
			mParams[173].SetParam("hitokoma23.png", 2, 1, 2, 0, 0, 0, 0);
			mParams[173].SetScale(0.70f, 0.30f);

			// Slots 174, 176 and 177 are bare filenames. Slot 175 between them takes SetParam and
			// a 1.00, 1.00 scale.
			mParams[174].mFilename = "zimen02.png";
			mParams[175].SetParam("choo.png", 2, 2, 4, 0, 0, 0, 0);
			mParams[175].SetScale(1.00f, 1.00f);
			mParams[176].mFilename = "ed_bad.png";
			mParams[177].mFilename = "ed_good.png";

			mParams[178].mFilename = "angel1.png";
			mParams[179].mFilename = "angel2.png";
			mParams[180].SetParam("hitokoma24.png", 2, 1, 2, 0, 0, 0, 0);
			mParams[180].SetScale(0.60f, 0.30f);

			// The only entries whose two scale values are equal and below 1.00: 0.56, 0.56 here
			// and 0.50, 0.50 at 182.
			mParams[181].SetParam("child01.png", 4, 5, 20, 0, 0, 0, 0);
			mParams[181].SetScale(0.56f, 0.56f);
			mParams[182].SetParam("child02.png", 4, 2, 8, 0, 0, 0, 0);
			mParams[182].SetScale(0.50f, 0.50f);

			// Slots 183 to 195 are bare filenames whose numbers do not follow slot order, e.g.
			// elravo08 at 185 and elravo06 at 194. Each slot's file has to be looked up here
			// rather than computed from the index.
			mParams[183].mFilename = "rodemutti1_01.png";
			mParams[184].mFilename = "rodemutti2_01.png";
			mParams[185].mFilename = "elravo08.png";
			mParams[186].mFilename = "rodemutti3_01.png";
			mParams[187].mFilename = "elravo11.png";
			mParams[188].mFilename = "elravo12.png";
			mParams[189].mFilename = "elravo07.png";
			mParams[190].mFilename = "elravo09.png";
			mParams[191].mFilename = "elravo10.png";
			mParams[192].mFilename = "elravo14.png";
			mParams[193].mFilename = "elravo13.png";
			mParams[194].mFilename = "elravo06.png";
			mParams[195].mFilename = "elravo15.png";
			
			// Slots 196 to 199 fill the table up to its last index, PARAMS_NUM - 1.
			mParams[196].mFilename = "woodhouse01.png";
			mParams[197].mFilename = "woodhouse02.png";
			mParams[198].mFilename = "woodhouse03.png";
			mParams[199].mFilename = "woodhouse04.png";
		}
	}
}
