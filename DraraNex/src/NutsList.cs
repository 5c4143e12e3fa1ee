/*
 * Holds two fixed lookup tables that other code reads by index. NutsList maps each of 85 indices
 * to a texture number and a pair of integers describing a divided texture. AttrParam holds a
 * four-entry integer table. Both are filled by static constructors, so the runtime fills each
 * table once, before the first read of its array fields, and callers need no setup call or call
 * order. The tables are plain public arrays with no accessor methods, so readers index them
 * directly.
 */
using Sce.PlayStation.Core;

namespace DraraNex
{
    /// <summary>
    /// Index i selects one entry across both arrays: mNutsTexId[i] and mNutsTexCR[i] describe the
    /// same item, so both must be edited together when an entry changes or one is added.
    /// </summary>
    public static class NutsList
    {
        /// <summary>
        /// Length of both tables, so valid indices run from 0 to 84. Reading this const does not
        /// run the static constructor, because C# compiles const values into the code that reads
        /// them. Raising it without adding matching assignments leaves the new entries at texture 0
        /// with pair {0, 0}.
        /// </summary>
        public const int NUTS_MAX = 85;
        public static int[] mNutsTexId;
        /// <summary>
        /// Each row holds exactly two values, set below; for example row 30 is {7, 0} and row 83 is
        /// {0, 2}. Many indices share one texture number and differ only in this pair, as indices
        /// 30 through 45 all do with texture 124.
        /// </summary>
        public static int[][] mNutsTexCR;//分割テクスチャ情報

        /// <summary>
        /// 静的メソッド
        /// </summary>
        static NutsList()
        {
            mNutsTexId = new int[NUTS_MAX];
            mNutsTexCR = new int[NUTS_MAX][];

            //使用テクスチャ番号
            mNutsTexId = new int[NUTS_MAX];

            mNutsTexCR = new int[NUTS_MAX][];
            // Gives every row length 2, filled with zeros. The assignments that follow write [0]
            // and [1] with no null check and would throw NullReferenceException on a row left
            // null, so this loop must stay before them.
            for (int i = 0; i < NUTS_MAX; ++i)//分割テクスチャ情報
                mNutsTexCR[i] = new int[2];

            // Each index from 0 to 84 is assigned once, in ascending order. A lookup is a direct
            // read: index 0 gives texture 132 and pair {2, 0}, while index 1 gives the same
            // texture with pair {0, 1}.
            mNutsTexId[0] = 132;
            mNutsTexCR[0][0] = 2;
            mNutsTexCR[0][1] = 0;
            mNutsTexId[1] = 132;
            mNutsTexCR[1][0] = 0;
            mNutsTexCR[1][1] = 1;
            mNutsTexId[2] = 131;
            mNutsTexCR[2][0] = 1;
            mNutsTexCR[2][1] = 1;
            mNutsTexId[3] = 131;
            mNutsTexCR[3][0] = 0;
            mNutsTexCR[3][1] = 4;
            mNutsTexId[4] = 131;
            mNutsTexCR[4][0] = 0;
            mNutsTexCR[4][1] = 0;
            mNutsTexId[5] = 131;
            mNutsTexCR[5][0] = 1;
            mNutsTexCR[5][1] = 4;
            mNutsTexId[6] = 131;
            mNutsTexCR[6][0] = 0;
            mNutsTexCR[6][1] = 4;
            mNutsTexId[7] = 131;
            mNutsTexCR[7][0] = 3;
            mNutsTexCR[7][1] = 2;
            mNutsTexId[8] = 131;
            mNutsTexCR[8][0] = 0;
            mNutsTexCR[8][1] = 2;
            mNutsTexId[9] = 0;
            mNutsTexCR[9][0] = 0;
            mNutsTexCR[9][1] = 2;

            mNutsTexId[10] = 0;
            mNutsTexCR[10][0] = 0;
            mNutsTexCR[10][1] = 2;
            mNutsTexId[11] = 142;
            mNutsTexCR[11][0] = 0;
            mNutsTexCR[11][1] = 0;
            mNutsTexId[12] = 144;
            mNutsTexCR[12][0] = 0;
            mNutsTexCR[12][1] = 0;
            mNutsTexId[13] = 129;
            mNutsTexCR[13][0] = 0;
            mNutsTexCR[13][1] = 0;
            mNutsTexId[14] = 143;
            mNutsTexCR[14][0] = 0;
            mNutsTexCR[14][1] = 0;
            mNutsTexId[15] = 130;
            mNutsTexCR[15][0] = 0;
            mNutsTexCR[15][1] = 0;
            mNutsTexId[16] = 161;
            mNutsTexCR[16][0] = 0;
            mNutsTexCR[16][1] = 0;
            mNutsTexId[17] = 140;
            mNutsTexCR[17][0] = 0;
            mNutsTexCR[17][1] = 0;
            mNutsTexId[18] = 136;
            mNutsTexCR[18][0] = 0;
            mNutsTexCR[18][1] = 0;
            mNutsTexId[19] = 135;
            mNutsTexCR[19][0] = 0;
            mNutsTexCR[19][1] = 0;
            mNutsTexId[20] = 134;
            mNutsTexCR[20][0] = 0;
            mNutsTexCR[20][1] = 0;
            mNutsTexId[21] = 139;
            mNutsTexCR[21][0] = 0;
            mNutsTexCR[21][1] = 0;
            mNutsTexId[22] = 138;
            mNutsTexCR[22][0] = 0;
            mNutsTexCR[22][1] = 0;

            // From here, runs of consecutive indices share a texture number and step through the
            // pair. Indices 23 to 25 use texture 127 with the second value going 0, 1, 2, and
            // indices 26 to 29 use texture 125 with the first value fixed at 2.
            mNutsTexId[23] = 127;
            mNutsTexCR[23][0] = 0;
            mNutsTexCR[23][1] = 0;
            mNutsTexId[24] = 127;
            mNutsTexCR[24][0] = 0;
            mNutsTexCR[24][1] = 1;
            mNutsTexId[25] = 127;
            mNutsTexCR[25][0] = 0;
            mNutsTexCR[25][1] = 2;
            mNutsTexId[26] = 125;
            mNutsTexCR[26][0] = 2;
            mNutsTexCR[26][1] = 0;
            mNutsTexId[27] = 125;
            mNutsTexCR[27][0] = 2;
            mNutsTexCR[27][1] = 1;
            mNutsTexId[28] = 125;
            mNutsTexCR[28][0] = 2;
            mNutsTexCR[28][1] = 2;
            mNutsTexId[29] = 125;
            mNutsTexCR[29][0] = 2;
            mNutsTexCR[29][1] = 3;
            mNutsTexId[30] = 124;
            mNutsTexCR[30][0] = 7;
            mNutsTexCR[30][1] = 0;
            mNutsTexId[31] = 124;
            mNutsTexCR[31][0] = 6;
            mNutsTexCR[31][1] = 0;
            mNutsTexId[32] = 124;
            mNutsTexCR[32][0] = 5;
            mNutsTexCR[32][1] = 0;
            mNutsTexId[33] = 124;
            mNutsTexCR[33][0] = 5;
            mNutsTexCR[33][1] = 0;
            mNutsTexId[34] = 124;
            mNutsTexCR[34][0] = 4;
            mNutsTexCR[34][1] = 0;
            mNutsTexId[35] = 124;
            mNutsTexCR[35][0] = 3;
            mNutsTexCR[35][1] = 0;
            mNutsTexId[36] = 124;
            mNutsTexCR[36][0] = 2;
            mNutsTexCR[36][1] = 0;
            mNutsTexId[37] = 124;
            mNutsTexCR[37][0] = 1;
            mNutsTexCR[37][1] = 0;
            mNutsTexId[38] = 124;
            mNutsTexCR[38][0] = 0;
            mNutsTexCR[38][1] = 0;
            mNutsTexId[39] = 124;
            mNutsTexCR[39][0] = 6;
            mNutsTexCR[39][1] = 2;
            mNutsTexId[40] = 124;
            mNutsTexCR[40][0] = 5;
            mNutsTexCR[40][1] = 2;
            mNutsTexId[41] = 124;
            mNutsTexCR[41][0] = 4;
            mNutsTexCR[41][1] = 2;
            mNutsTexId[42] = 124;
            mNutsTexCR[42][0] = 3;
            mNutsTexCR[42][1] = 2;
            mNutsTexId[43] = 124;
            mNutsTexCR[43][0] = 2;
            mNutsTexCR[43][1] = 2;
            mNutsTexId[44] = 124;
            mNutsTexCR[44][0] = 1;
            mNutsTexCR[44][1] = 2;
            mNutsTexId[45] = 124;
            mNutsTexCR[45][0] = 0;
            mNutsTexCR[45][1] = 2;
            mNutsTexId[46] = 123;
            mNutsTexCR[46][0] = 0;
            mNutsTexCR[46][1] = 0;
            mNutsTexId[47] = 123;
            mNutsTexCR[47][0] = 3;
            mNutsTexCR[47][1] = 0;
            mNutsTexId[48] = 123;
            mNutsTexCR[48][0] = 0;
            mNutsTexCR[48][1] = 1;
            mNutsTexId[49] = 123;
            mNutsTexCR[49][0] = 3;
            mNutsTexCR[49][1] = 1;
            mNutsTexId[50] = 123;
            mNutsTexCR[50][0] = 0;
            mNutsTexCR[50][1] = 2;
            mNutsTexId[51] = 123;
            mNutsTexCR[51][0] = 3;
            mNutsTexCR[51][1] = 2;
            mNutsTexId[52] = 122;
            mNutsTexCR[52][0] = 0;
            mNutsTexCR[52][1] = 0;
            mNutsTexId[53] = 122;
            mNutsTexCR[53][0] = 3;
            mNutsTexCR[53][1] = 0;
            mNutsTexId[54] = 122;
            mNutsTexCR[54][0] = 0;
            mNutsTexCR[54][1] = 1;
            mNutsTexId[55] = 122;
            mNutsTexCR[55][0] = 3;
            mNutsTexCR[55][1] = 1;
            mNutsTexId[56] = 121;
            mNutsTexCR[56][0] = 0;
            mNutsTexCR[56][1] = 0;
            mNutsTexId[57] = 121;
            mNutsTexCR[57][0] = 2;
            mNutsTexCR[57][1] = 0;
            mNutsTexId[58] = 121;
            mNutsTexCR[58][0] = 4;
            mNutsTexCR[58][1] = 0;
            mNutsTexId[59] = 121;
            mNutsTexCR[59][0] = 0;
            mNutsTexCR[59][1] = 1;
            mNutsTexId[60] = 121;
            mNutsTexCR[60][0] = 2;
            mNutsTexCR[60][1] = 1;
            mNutsTexId[61] = 121;
            mNutsTexCR[61][0] = 0;
            mNutsTexCR[61][1] = 2;
            // Texture 147 is used again by the last entry, index 84, so the entries for one
            // texture are not always contiguous. Code looking up by texture must scan the whole
            // table rather than stop at the end of a run.
            mNutsTexId[62] = 147;
            mNutsTexCR[62][0] = 1;
            mNutsTexCR[62][1] = 0;
            mNutsTexId[63] = 147;
            mNutsTexCR[63][0] = 0;
            mNutsTexCR[63][1] = 1;
            mNutsTexId[64] = 133;
            mNutsTexCR[64][0] = 0;
            mNutsTexCR[64][1] = 0;
            mNutsTexId[65] = 133;
            mNutsTexCR[65][0] = 1;
            mNutsTexCR[65][1] = 0;
            mNutsTexId[66] = 133;
            mNutsTexCR[66][0] = 3;
            mNutsTexCR[66][1] = 0;
            mNutsTexId[67] = 133;
            mNutsTexCR[67][0] = 4;
            mNutsTexCR[67][1] = 0;
            mNutsTexId[68] = 133;
            mNutsTexCR[68][0] = 1;
            mNutsTexCR[68][1] = 1;
            mNutsTexId[69] = 133;
            mNutsTexCR[69][0] = 2;
            mNutsTexCR[69][1] = 1;
            mNutsTexId[70] = 133;
            mNutsTexCR[70][0] = 3;
            mNutsTexCR[70][1] = 1;
            mNutsTexId[71] = 133;
            mNutsTexCR[71][0] = 4;
            mNutsTexCR[71][1] = 1;
            mNutsTexId[72] = 128;
            mNutsTexCR[72][0] = 0;
            mNutsTexCR[72][1] = 0;
            mNutsTexId[73] = 128;
            mNutsTexCR[73][0] = 1;
            mNutsTexCR[73][1] = 0;
            mNutsTexId[74] = 128;
            mNutsTexCR[74][0] = 2;
            mNutsTexCR[74][1] = 0;
            mNutsTexId[75] = 128;
            mNutsTexCR[75][0] = 0;
            mNutsTexCR[75][1] = 1;
            mNutsTexId[76] = 128;
            mNutsTexCR[76][0] = 1;
            mNutsTexCR[76][1] = 1;
            mNutsTexId[77] = 128;
            mNutsTexCR[77][0] = 2;
            mNutsTexCR[77][1] = 1;
            mNutsTexId[78] = 120;
            mNutsTexCR[78][0] = 0;
            mNutsTexCR[78][1] = 0;
            mNutsTexId[79] = 120;
            mNutsTexCR[79][0] = 1;
            mNutsTexCR[79][1] = 0;
            mNutsTexId[80] = 120;
            mNutsTexCR[80][0] = 2;
            mNutsTexCR[80][1] = 0;
            mNutsTexId[81] = 120;
            mNutsTexCR[81][0] = 0;
            mNutsTexCR[81][1] = 0;
            mNutsTexId[82] = 120;
            mNutsTexCR[82][0] = 2;
            mNutsTexCR[82][1] = 1;
            mNutsTexId[83] = 120;
            mNutsTexCR[83][0] = 0;
            mNutsTexCR[83][1] = 2;
            mNutsTexId[84] = 147;
            mNutsTexCR[84][0] = 0;
            mNutsTexCR[84][1] = 0;

        }
    }
    /// <summary>
    /// A four-entry integer table, filled once by its static constructor and read by index.
    /// </summary>
    public static class AttrParam
    {
        /// <summary>
        /// Holds 1, 3, 0, 2 for indices 0 to 3. Each of 0 through 3 appears exactly once, so a
        /// value read from this table can itself be used as an index from 0 to 3. For example,
        /// attr[attr[0]] reads attr[1], which is 3.
        /// </summary>
        public static int[] attr;

        /// <summary>
        /// 静的メソッド
        /// </summary>
        static AttrParam()
        {
            // A length of 4 fixes the valid index range at 0 to 3; reading attr[4] or a negative
            // index throws IndexOutOfRangeException.
            attr = new int[4];
            attr[0] = 0x01;
            attr[1] = 0x03;
            attr[2] = 0x00;
            attr[3] = 0x02;
        }
    }
}
