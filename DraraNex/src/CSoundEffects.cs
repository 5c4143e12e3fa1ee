/*
 * Holds one process-wide integer slot per named entry, each starting at -1. Every field is public
 * and static, so any code can read or overwrite a slot without an instance, and the values last as
 * long as the program. Nothing here assigns the slots; other code stores the real values, and
 * until then a slot reads -1.
 */
using Sce.PlayStation.Core;


namespace DraraNex
{
	/// <summary>
	/// Container for sound effects used in app.
	/// </summary>
	public class CSoundEffects
	{
		/// <summary>
		/// The constructor does nothing, and an instance gives access to no extra state, because
		/// every field belongs to the type rather than to an object.
		/// </summary>
		public CSoundEffects ()
		{
		}

		/// <summary>
		/// Starting at -1 instead of the int default of 0 lets a caller tell a slot that was never
		/// assigned from one that holds 0, so a check for an unset slot must compare with -1.
		/// </summary>
		public static int anahori_Wav = -1;
		public static int face1_Wav = -1;
		public static int face2_Wav = -1;
		public static int face3_Wav = -1;
		public static int face4_Wav = -1;
		public static int face5_Wav = -1;
		public static int face6_Wav = -1;
		public static int face7_Wav = -1;
		public static int face8_Wav = -1;
		public static int guitar1_Wav = -1;
		public static int guitar2_Wav = -1;
		public static int guitar3_Wav = -1;
		public static int inu1_Wav = -1;
		public static int inu2_Wav = -1;
		public static int inu3_Wav = -1;
		public static int inu4_Wav = -1;
		public static int inu5_Wav = -1;
		public static int inu6_Wav = -1;
		public static int jump_Wav = -1;
		public static int ken1_Wav = -1;
		public static int ken2_Wav = -1;
		public static int ken3_Wav = -1;
		public static int ken4_Wav = -1;
		public static int ken5_Wav = -1;
		public static int ken6_Wav = -1;
		public static int kodo1_Wav = -1;
		public static int kodo2_Wav = -1;
		public static int kodo3_Wav = -1;
		public static int kodo4_Wav = -1;
		public static int kodo5_Wav = -1;
		public static int kodo6_Wav = -1;
		public static int kodo7_Wav = -1;
		public static int kodo8_Wav = -1;
		public static int kodo9_Wav = -1;
		public static int kodo10_Wav = -1;
		public static int kodo11_Wav = -1;
		public static int kodo12_Wav = -1;
		public static int kuwae1_Wav = -1;
		public static int nanige1_Wav = -1;
		public static int nanige2_Wav = -1;
		public static int nanige3_Wav = -1;
		public static int nanige4_Wav = -1;
		public static int nanige5_Wav = -1;
		public static int nanige6_Wav = -1;
		public static int nanige7_Wav = -1;
		public static int nanige8_Wav = -1;
		public static int nanige9_Wav = -1;
		public static int nanige10_Wav = -1;
		public static int nyou_Wav = -1;
		public static int sento1_Wav = -1;
		public static int sento2_Wav = -1;
		public static int sento3_Wav = -1;
		public static int sika1_Wav = -1;
		public static int taberu1_Wav = -1;
		public static int taberu2_Wav = -1;
		public static int taberu3_Wav = -1;
		public static int un1_Wav = -1;
		public static int un2_Wav = -1;
		public static int uta1_Wav = -1;
		public static int uta2_Wav = -1;
		public static int uta3_Wav = -1;
		public static int uta4_Wav = -1;
		public static int uta5_Wav = -1;
		public static int uta6_Wav = -1;
		public static int waru1_Wav = -1;
		public static int waru2_Wav = -1;
		public static int waru3_Wav = -1;
		/// <summary>
		/// Numbered groups like this one are plain separate fields with no array or lookup behind
		/// them, so code that picks one member of a group has to name each field itself.
		/// </summary>
		public static int fc_a1_Wav = -1;
		public static int fc_a2_Wav = -1;
		public static int fc_a3_Wav = -1;
		public static int fc_a4_Wav = -1;
		public static int fc_i1_Wav = -1;
		public static int fc_i2_Wav = -1;
		public static int fc_i3_Wav = -1;
		public static int fc_i4_Wav = -1;
		public static int fc_u1_Wav = -1;
		public static int fc_u2_Wav = -1;
		public static int fc_u3_Wav = -1;
		public static int fc_u4_Wav = -1;
		public static int fc_e1_Wav = -1;
		public static int fc_e2_Wav = -1;
		public static int fc_e3_Wav = -1;
		public static int fc_e4_Wav = -1;
		public static int fc_o1_Wav = -1;
		public static int fc_o2_Wav = -1;
		public static int fc_o3_Wav = -1;
		public static int fc_o4_Wav = -1;
		public static int yowa1_Wav = -1;
		public static int yowa2_Wav = -1;
		public static int yowa3_Wav = -1;
		public static int yowa4_Wav = -1;
		public static int inuwarai1_Wav = -1;
		public static int inuwarai2_Wav = -1;
		public static int inuwarai3_Wav = -1;
		public static int e_ikena1_Wav = -1;
		public static int e_ikena2_Wav = -1;
		public static int s_ikena1_Wav = -1;
		public static int s_ikena2_Wav = -1;
		public static int taiyou1_Wav = -1;
		public static int taiyou2_Wav = -1;
		public static int taiyou3_Wav = -1;
		public static int taiyou4_Wav = -1;
		/// <summary>
		/// From here on the names drop the _Wav suffix that the fields above carry; this changes
		/// neither the type nor the -1 start, and code must use each name exactly as written.
		/// </summary>
		public static int elravo_haku1 = -1;
		public static int elravo_haku2 = -1;
		public static int sakana1 = -1;
		public static int sakana2 = -1;
		public static int tori1 = -1;
		public static int tori2 = -1;
		public static int risu1 = -1;
		public static int risu2 = -1;
		public static int nezumi1 = -1;
		public static int nezumi2 = -1;
		public static int zakoinu1 = -1;
		public static int zakoinu2 = -1;
		public static int ritoko1 = -1;
		public static int ritoko2 = -1;
		public static int rodecyumusou1 = -1;
		public static int rodecyumusou2 = -1;
		public static int sika2 = -1;
		public static int neko1 = -1;
		public static int neko2 = -1;
		public static int nyou2 = -1;
		public static int lalala1 = -1;
		public static int lalala2 = -1;
		public static int lalala3 = -1;
		public static int leo1 = -1;
		public static int leo2 = -1;
		public static int kani1 = -1;
		public static int kani2 = -1;
		public static int itati1 = -1;
		public static int itati2 = -1;
		public static int kainusi1 = -1;
		public static int kainusi2 = -1;
		public static int hammer1 = -1;
		public static int hammer2 = -1;
		public static int imomusi1 = -1;
		public static int imomusi2 = -1;
		public static int enzi1 = -1;
		public static int enzi2 = -1;
		public static int enzi3 = -1;
		public static int enzi4 = -1;
		/// <summary>
		/// Nothing ties numbered fields like these three together, so adding a fourth means adding
		/// a new field and updating every place that chooses among them.
		/// </summary>
		public static int se1040_1 = -1;
		public static int se1040_2 = -1;
		public static int se1040_3 = -1;
		public static int bgm1 = -1;
		public static int bgm2 = -1;
		public static int bgm3 = -1;
		public static int bgm4 = -1;
		public static int auto1 = -1;
		public static int auto2 = -1;
		public static int auto3 = -1;
		public static int auto4 = -1;
		public static int ten1 = -1;
		public static int ten2 = -1;
		public static int kaze1 = -1;
		public static int kaze2 = -1;
		public static int taken1 = -1;
		public static int taken2 = -1;
		public static int taken3 = -1;
		public static int taken4 = -1;
		/// <summary>
		/// Because these are static fields with initializers, every slot is set to -1 once, when
		/// the type is first used, and creating or discarding CSoundEffects instances never resets
		/// them.
		/// </summary>
		public static int taken5 = -1;

	}
}
