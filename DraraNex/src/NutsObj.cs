/*
 * Sets up and runs a nut object. SetType reads a type number, sets the create, environment, clone,
 * evolve and vanish flags and their paired values, passes a per-type row of numbers to SetInfo,
 * and then builds a NutsUpdater around the nut. Update runs each frame while the nut is active: it
 * hands off to that updater once per 60 frames, then handles life, death, holding, falling and the
 * sprite in a fixed order. GroundCheck lands the nut at Y 280 and can shift isTrans types by one
 * type on landing; Revive reverses that shift. CreateNut and AddClone add further nuts through
 * SpriteManager.mpInstance.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;

namespace DraraNex
{
    public class NutsObj : ObjSprite
    {
        /// <summary>
        /// Every case in SetType sets this to false, except 31.
        /// </summary>
        public bool isClone = false;
        /// <summary>
        /// SetType creates this last, and Update drives it once per 60 frames. Destroy clears it
        /// along with its back-reference to this nut.
        /// </summary>
        public NutsUpdater mUpdater;
        /// <summary>
        /// This holds the type number given to SetType. GroundCheck raises it by one for isTrans
        /// types and Revive lowers it again; AddClone copies it to each clone.
        /// </summary>
        public int mNutsType;
        /// <summary>
        /// These are the two candidate types for CreateNut, which picks one by CUtil.Rand.
        /// CreateNut passes the stored number on minus one.
        /// </summary>
        public int[] mCreateNo = new int[2];
        /// <summary>
        /// These are the defaults for a fresh nut. SetType turns most of these flags off per type
        /// and raises the matching values to 1000, 2000 or 3000; fields a case does not touch keep
        /// these values.
        /// </summary>
        public bool isCreate = true;
        public bool isEnv = true;
        public bool isEvo = true;
        public int mCreatePar = 1;
        public int mEnvPar = 1;
        public int mVanishPar = 1;
        public int mClonePar = 1;

        public NutsObj()
        {

        }

        /// <summary>
        /// Breaks the link in both directions before the base teardown. The updater's mObj is
        /// cleared so it no longer reaches this nut, and then the nut drops the updater. A second
        /// call finds mUpdater null and goes straight to base.Destroy.
        /// </summary>
        public override void Destroy()
        {
            if (mUpdater != null)
            {
                if (mUpdater.mObj != null)
                {
                    mUpdater.mObj = null;
                }
                mUpdater = null;
            }
            base.Destroy();
        }

        /// <summary>
        /// mUpdater is only assigned at the end of this method, so it must run before Update
        /// reaches its 60th active frame. A type number with no case here, such as 21 or 39, keeps
        /// every default and still gets an updater. Calling this again keeps earlier flag values
        /// that the new case does not touch, and replaces mUpdater with a new NutsUpdater.
        /// </summary>
        public void SetType(int type)
        {
            mNutsType = type;

            // Across the cases shown, the values follow fixed pairings. Where isCreate stays true,
            // mCreatePar becomes 1000 and both mCreateNo slots get the same number. Where isEnv
            // stays true, mEnvPar becomes 2000. mVanishPar becomes 2000, or 3000 for 74, 75 and
            // 96. The exceptions are 31, 36, 37 and 38, which turn isVanish off and leave
            // mVanishPar at 1. The fifth and last SetInfo arguments are 0 in every case.
            switch (type)
            {
                // Cases 12 to 30, apart from 14, 15 and 19, turn off creation, environment,
                // cloning and evolving, leaving only vanishing with mVanishPar 2000. They differ
                // only in their SetInfo numbers.
                case 12:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 3, 4, 1, 0, 80, 2, 0, 0);
                    break;
                case 13:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(1, 3, 2, 4, 0, 60, 2, 0, 0);
                    break;
                // Types 14, 15 and 19 keep isCreate on. For type 14, CreateNut passes 21 - 1 = 20
                // to addNutsSprite. Type 19 stores 19, so it passes 18.
                case 14:
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mCreatePar = 1000;
                    mVanishPar = 2000;
                    mCreateNo[0] = 21;
                    mCreateNo[1] = 21;

                    this.SetInfo(3, 1, 2, 4, 0, 30, 2, 0, 0);
                    break;
                case 15:
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mCreatePar = 1000;
                    mVanishPar = 2000;
                    mCreateNo[0] = 18;
                    mCreateNo[1] = 18;

                    this.SetInfo(4, 2, 3, 1, 0, 50, 2, 0, 0);
                    break;
                case 16:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(4, 3, 2, 1, 0, 60, 2, 0, 0);
                    break;
                case 17:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 3, 3, 2, 0, 70, 2, 0, 0);
                    break;
                case 18:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(1, 3, 4, 2, 0, 70, 2, 0, 0);
                    break;
                case 19:
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mCreatePar = 1000;
                    mVanishPar = 2000;
                    mCreateNo[0] = 19;
                    mCreateNo[1] = 19;
                    this.SetInfo(1, 1, 4, 4, 0, 80, 2, 0, 0);
                    break;
                case 20:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(1, 1, 4, 4, 0, 75, 2, 0, 0);
                    break;
                case 23:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 3, 2, 2, 0, 55, 2, 0, 0);
                    break;
                case 24:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    this.SetInfo(1, 4, 4, 1, 0, 60, 2, 0, 0);
                    mVanishPar = 2000;
                    break;
                case 25:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 2, 2, 4, 0, 55, 2, 0, 0);
                    break;
                case 26:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 1, 4, 2, 0, 70, 2, 0, 0);
                    break;
                case 27:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 4, 0, 3, 0, 55, 2, 0, 0);
                    break;
                case 28:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(10, 0, 0, 0, 0, 90, 2, 0, 0);
                    break;
                case 29:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 3, 4, 0, 0, 80, 2, 0, 0);
                    break;
                case 30:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 2, 4, 1, 0, 20, 2, 0, 0);
                    break;
                // This is the only case that turns cloning on, with mClonePar 1000. It also
                // switches isVanish off, so mVanishPar stays at 1. A clone made through AddClone
                // repeats this nut's own type, texture, column and row.
                case 31:
                    isClone = true;
                    isCreate = false;
                    isEnv = false;
                    isVanish = false;
                    isEvo = false;
                    mClonePar = 1000;

                    this.SetInfo(3, 2, 3, 2, 0, 20, 2, 0, 0);
                    break;
                case 32:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 3, 3, 2, 0, 65, 2, 10, 0);
                    break;
                // Cases 33 to 35 keep only the environment flag, with mEnvPar 2000, alongside
                // vanishing. 33 and 35 also pass identical SetInfo rows.
                case 33:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    this.SetInfo(3, 2, 2, 3, 0, 40, 2, 0, 0);
                    break;
                case 34:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    this.SetInfo(0, 3, 4, 3, 0, 25, 2, 0, 0);
                    break;
                case 35:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;

                    this.SetInfo(3, 2, 2, 3, 0, 40, 2, 0, 0);
                    break;
                // Type 36 keeps creation on with mCreateNo 35 but turns vanishing off, so it sets
                // no mVanishPar.
                case 36:
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    isVanish = false;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(2, 3, 1, 4, 0, 30, 2, 0, 0);
                    break;
                // Type 37 turns off every flag this method touches, including isVanish, and
                // changes no value apart from the SetInfo row.
                case 37:
                    isCreate = false;
                    isEnv = false;
                    isClone = false;
                    isEvo = false;
                    isVanish = false;
                    this.SetInfo(0, 5, 3, 2, 0, 20, 2, 0, 0);
                    break;
                // Type 38 keeps only the environment flag, with mEnvPar 2000; vanishing is off.
                case 38:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    isVanish = false;
                    mEnvPar = 2000;
                    this.SetInfo(3, 2, 1, 4, 0, 60, 2, 0, 0);
                    break;
                // Every case from 40 to 73 keeps creation on with mCreateNo 35, so CreateNut
                // passes 34. Whether isEnv stays on, with mEnvPar 2000, varies from case to case.
                case 40:
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;

                    this.SetInfo(2, 2, 3, 3, 0, 60, 2, 0, 0);
                    break;
                case 41:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(1, 4, 3, 2, 0, 65, 2, 15, 0);
                    break;
                case 42:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 2, 4, 1, 0, 60, 7, 0, 0);
                    break;
                case 43:
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(1, 2, 3, 4, 0, 60, 7, 0, 0);
                    break;
                case 44:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 3, 2, 1, 0, 60, 7, 0, 0);
                    break;
                case 45:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 3, 2, 1, 0, 50, 7, 0, 0);
                    break;
                case 46:
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 2, 3, 1, 0, 50, 7, 0, 0);
                    break;
                case 47:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 1, 2, 3, 0, 50, 7, 0, 0);
                    break;
                case 48:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 2, 1, 3, 0, 50, 7, 0, 0);
                    break;
                case 49:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 3, 2, 1, 0, 55, 7, 0, 0);
                    break;
                case 50:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 0, 4, 2, 0, 55, 7, 0, 0);
                    break;
                case 51:
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(1, 4, 2, 3, 0, 10, 5, 0, 0);
                    break;
                case 52:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(0, 1, 8, 1, 0, 10, 55, 10, 0);
                    break;
                case 53:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 2, 4, 1, 0, 50, 2, 0, 0);
                    break;
                case 54:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 1, 2, 4, 0, 50, 2, 10, 0);
                    break;
                case 55:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 1, 2, 4, 0, 50, 2, 10, 0);
                    break;
                case 56:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 1, 4, 2, 0, 40, 2, 10, 0);
                    break;
                case 57:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 0, 5, 2, 0, 45, 2, 10, 0);
                    break;
                // The even types 58 to 66 set isTrans. On first landing, GroundCheck moves
                // mNutsType to the next odd number and mCol up by 3. SetType is not run again at
                // that point, so the flags and SetInfo numbers stay those of the even type, even
                // though 59 to 67 have cases of their own.
                case 58:
                    isClone = false;
                    isEvo = false;
                    isTrans = true;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 2, 2, 3, 0, 60, 2, 0, 0);
                    break;
                case 59:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(0, 3, 4, 3, 0, 30, 2, 0, 0);
                    break;
                case 60:
                    isClone = false;
                    isEvo = false;
                    isTrans = true;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 2, 2, 3, 0, 50, 2, 0, 0);
                    break;
                case 61:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(0, 4, 2, 4, 0, 30, 2, 0, 0);
                    break;
                case 62:
                    isClone = false;
                    isEvo = false;
                    isTrans = true;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 2, 3, 2, 0, 50, 2, 0, 0);
                    break;
                case 63:
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(1, 3, 2, 4, 0, 30, 2, 0, 0);
                    break;
                case 64:
                    isClone = false;
                    isEvo = false;
                    isTrans = true;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 1, 2, 4, 0, 40, 2, 0, 0);
                    break;
                case 65:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(0, 4, 2, 4, 0, 40, 2, 0, 0);
                    break;
                case 66:
                    isClone = false;
                    isEvo = false;
                    isTrans = true;
                    mVanishPar = 2000;
                    mEnvPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(4, 2, 2, 2, 0, 60, 2, 0, 0);
                    break;
                case 67:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(0, 3, 3, 4, 0, 10, 2, 0, 0);
                    break;
                case 68:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(2, 3, 3, 2, 0, 70, 2, 15, 0);
                    break;
                case 69:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 3, 3, 1, 0, 20, 2, 0, 0);
                    break;
                case 70:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 3, 2, 2, 0, 40, 2, 15, 0);
                    break;
                case 71:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(2, 2, 3, 3, 0, 60, 2, 15, 0);
                    break;
                case 72:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(3, 2, 3, 2, 0, 50, 2, 10, 0);
                    break;
                case 73:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    mVanishPar = 2000;
                    mCreatePar = 1000;
                    mCreateNo[0] = 35;
                    mCreateNo[1] = 35;
                    this.SetInfo(1, 4, 2, 3, 0, 60, 10, 30, 0);
                    break;
                // Types 74, 75 and 96 have identical settings: environment and vanishing only, the
                // highest mVanishPar (3000), and a SetInfo row whose only nonzero entries are 10
                // and 60.
                case 74:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 3000;
                    mEnvPar = 2000;
                    this.SetInfo(10, 0, 0, 0, 0, 60, 0, 0, 0);
                    break;
                case 75:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 3000;
                    mEnvPar = 2000;
                    this.SetInfo(10, 0, 0, 0, 0, 60, 0, 0, 0);
                    break;
                // Types 76 to 95 turn off everything except vanishing, with mVanishPar 2000, and
                // differ only in SetInfo. Type 76 also sets OfsY to 30 after SetInfo, and
                // CreateNut adds OfsY to its spawn Y.
                case 76:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 2, 7, 1, 0, 1, 1, 0, 0);
                    OfsY = 30;
                    break;
                case 77:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 4, 1, 2, 0, 50, 1, 60, 0);
                    break;
                case 78:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 3, 3, 1, 0, 20, 3, 20, 0);
                    break;
                case 79:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 3, 2, 2, 0, 30, 3, 20, 0);
                    break;
                case 80:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 2, 3, 2, 0, 25, 5, 20, 0);
                    break;
                case 81:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 4, 2, 2, 0, 15, 3, 20, 0);
                    break;
                case 82:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 1, 4, 3, 0, 70, 4, 40, 0);
                    break;
                case 83:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(3, 3, 3, 1, 0, 37, 3, 30, 0);
                    break;
                case 84:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 4, 4, 2, 0, 18, 4, 999, 0);
                    break;
                case 85:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 4, 4, 2, 0, 16, 4, 999, 0);
                    break;
                case 86:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 3, 3, 4, 0, 17, 5, 999, 0);
                    break;
                case 87:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 3, 4, 3, 0, 22, 4, 999, 0);
                    break;
                // From 84 to 89, the eighth SetInfo argument is 999.
                case 88:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(1, 2, 4, 3, 0, 25, 5, 999, 0);
                    break;
                case 89:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 4, 5, 1, 0, 20, 3, 999, 0);
                    break;
                case 90:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 3, 2, 5, 0, 7, 10, 10, 0);
                    break;
                case 91:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 5, 3, 2, 0, 6, 4, 30, 0);
                    break;
                case 92:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 4, 3, 3, 0, 6, 4, 30, 0);
                    break;
                case 93:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(0, 3, 3, 4, 0, 14, 5, 20, 0);
                    break;
                case 94:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(2, 2, 3, 3, 0, 30, 3, 80, 0);
                    break;
                case 95:
                    isClone = false;
                    isEvo = false;
                    isEnv = false;
                    isCreate = false;
                    mVanishPar = 2000;
                    this.SetInfo(7, 1, 1, 1, 0, 20, 5, 0, 0);
                    break;
                case 96:
                    isCreate = false;
                    isClone = false;
                    isEvo = false;
                    mVanishPar = 3000;
                    mEnvPar = 2000;
                    this.SetInfo(10, 0, 0, 0, 0, 60, 0, 0, 0);
                    break;


            }

            // The updater is built last, so it is constructed after every field above has its
            // value for this type. The previous updater, if any, is dropped here without having
            // its mObj cleared.
            mUpdater = new NutsUpdater(this);

        }

        /// <summary>
        /// Runs the base setup first, so the range values exist, and then overrides HP so every nut
        /// starts at 10 of 10. It also widens both range values by a fifth; for example, a base
        /// range of 50 becomes 60.
        /// </summary>
        public override void Set(int stg, int objId, int col, int row)
        {
            base.Set(stg, objId, col, row);
            mHp = mHpMax = 10;
            mRangeCol[0] *= 1.2f;
            mRangeCol[1] *= 1.2f;
        }

        /// <summary>
        /// An inactive nut does nothing at all here, so a nut that died stops after the frame in
        /// which its HP ran out.
        /// </summary>
        public override void Update()
        {
            if (!mActive)
            {
                return;
            }
            // mFrame counts active calls. The updater runs on the 60th call and the count
            // restarts, so it runs once per 60 active frames; mUpdater must be non-null by then.
            mFrame++;
            if (mFrame >= 60)
            {
                mUpdater.Update();
                mFrame = 0;
            }

            // LifeUpdate runs before the HP check, so any change it makes to mHp is acted on in
            // this same frame.
            LifeUpdate();



            // At zero HP or below, HP is clamped to 0, the nut is deactivated and released from
            // its holder. The rest of this frame still runs, and clearing mHoldOwner makes the
            // next block turn gravity back on.
            if (mHp <= 0)
            {
                mHp = 0;
                mActive = false;
                mHoldOwner = null;
            }

            // Without a holder the nut is not held and falls. With a holder, isHold and mGravity
            // keep whatever values were set elsewhere.
            if (mHoldOwner == null)
            {
                isHold = false;
                mGravity = true;
            }

            // A held nut skips the ground and position steps, so this method does not move it.
            if (!isHold)
            {
                this.GroundCheck();
                this.UpdatePos();
            }


            // Damage and sprite updates run on every active frame, whether the nut is held or not.
            this.DmgUpdate();
            this.UpdateSprite();
        }

        /// <summary>
        /// With gravity off nothing changes here, not even mGround. With gravity on, mAcc.Y is
        /// reset to 1.0 on every call, so the decay in UpdatePos never carries over and the nut
        /// falls 1 unit per frame.
        /// </summary>
        public override void GroundCheck()
        {
            if (mGravity)
            {
                mAcc.Y = 1.0f;
                // Y 280 is the floor: reaching it clamps Y and marks the nut grounded. Because
                // UpdatePos runs after this in Update, a grounded nut ends each frame at 281 and
                // is clamped back to 280 on the next call.
                if (mPos.Y >= 280)
                {
                    mPos.Y = 280;
                    mGround = true;

                    // This shift happens at most once per isTrans flag, because the flag is
                    // cleared here. isTrans2 records that the shift happened, and Revive reverses
                    // it. For example, type 58 becomes 59 and its column moves 3 along.
                    if (isTrans)
                    {
                        mNutsType++;
                        mCol += 3;
                        isTrans = false;
                        this.isTrans2 = true;

                    }


                }
                else
                {
                    mGround = false;
                }
            }
        }

        /// <summary>
        /// Moves the nut by the current acceleration, then cuts the acceleration by a fifth.
        /// Starting from 1.0, the nut moves 1 and mAcc.Y drops to 0.8. If gravity is off,
        /// GroundCheck leaves that value in place, so the steps shrink 1.0, 0.8, 0.64 toward zero.
        /// </summary>
        public void UpdatePos()
        {
            this.mPos.Y += mAcc.Y;
            this.mAcc.Y *= 0.8f;
        }

        /// <summary>
        /// Adds one nut at this nut's drawn position: position plus offset, each truncated to an
        /// int before adding. Its Zdepth is 0.000001 below this nut's, so the two never share the
        /// same depth. CreateNut itself does not check isCreate.
        /// </summary>
        public void CreateNut()
        {
            // Both slots hold the same number in every case shown, so the random pick does not
            // change the result for those types.
            int no = CUtil.Rand % 2;
            int create_type = mCreateNo[no];

            int set_x = (int)mPos.X + (int)OfsX;
            int set_y = (int)mPos.Y + (int)OfsY;
            // The stored number is passed minus one; with mCreateNo 35, the call receives 34.
            // AddClone, by contrast, passes mNutsType unchanged. The three zeros sit where
            // AddClone passes mTex_Id, mCol and mRow.
            SpriteManager.mpInstance.addNutsSprite(create_type - 1, mStg, 0, 0, 0, set_x, set_y, (this.Zdepth - 0.000001f));
        }

        /// <summary>
        /// Only switches vanishing off. Unlike SetType, it leaves mVanishPar and the other flags as
        /// they are.
        /// </summary>
        public override void SetUnique()
        {
            this.isVanish = false;

        }

        /// <summary>
        /// Reverses the landing shift from GroundCheck: one type back, three columns back, and
        /// isTrans2 cleared. isTrans stays false, so the next landing does not shift the nut again.
        /// </summary>
        public override void Revive()
        {
            mNutsType--;
            mCol -= 3;
            isTrans2 = false;
        }

        /// <summary>
        /// Adds a copy with the same type, stage, texture, column and row at pos, with its
        /// coordinates truncated to ints. The copy gets a fixed Zdepth of 0 rather than one based
        /// on this nut.
        /// </summary>
        public override void AddClone(Vector2 pos)
        {
            SpriteManager.mpInstance.addNutsSprite(mNutsType, mStg, mTex_Id, mCol, mRow, (int)pos.X, (int)pos.Y, 0.0f);
        }
    }
}
