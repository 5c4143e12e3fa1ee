/*
 * Declares the shared enums, integer constant classes and a touch delegate used by the game's
 * objects. The static classes give plain int constants that need no cast, while the enums are
 * typed. ObjectType.Unique, for example, is what AngelSprite and InvaderSprite assign to mType.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	public enum AllScenes
	{
		NO_SCENE = 0,
		SCENE_SPLASH,
		SCENE_TITLE,
		SCENE_MAIN,
		SCENE_BOOK,
		SCENE_ERROR,
		SCENE_TEST,
		SCENE_OVER,
	}
	
	/// <summary>
	/// ロデムのモード.
	/// </summary>
	public enum ElravoMode
	{
		Normal = 0,
		Stand,
		Move,
		Jump,
		/// <summary>
		/// FUJI through BUFF reuse 0 to 3, so each one equals Normal, Stand, Move and Jump in turn.
		/// Only FLY (4) is distinct. An equal pair cannot both appear as case labels in one switch.
		/// </summary>
		FUJI = 0,
		FROZEN = 1,
		SUMMON = 2,
		BUFF = 3,
		FLY = 4,
	}
	
	/// <summary>
	/// スプライトタイプ
	/// </summary>
	public enum SpriteType
	{
		TypeNone = 0,
		TypeElravo,
		TypeOherDog01,
		TypeOherDog02,
		TypeOherDog03,
		TypeObj,
		TypeHeaven,
		TypeTitle,
	}
	
	/// <summary>
	/// ロデムフレンドリーステイツ.
	/// </summary>
	public enum ElravoFState
	{
		Normal = 0,
		Contact,
		Peace,
		Catch,
		Predation,
		Attack,
		Defense,
		Weakness,
		Weakness2,
		Predation2,
		Die, 
	}
	
	/// <summary>
	/// ロデムノーマルステイツ.
	/// </summary>
	public enum ElravoBState
	{
		Normal = 0,
		Stand,
		Move,
		Sleep,
		Jump,
		Die,
		Sit,
		Sand,
		Marking,
		Hunger,
		Pred,
	}
	
	/// <summary>
	/// 動物状態
	/// </summary>
	public enum AnimalState
	{
		Default = 0,
		Attack,
		Dead,
	}
	
	//---------------------------------------------------------------------
	//! オブジェクトタイプ
	//---------------------------------------------------------------------
	public enum ObjectType
	{
		DefaultObject = 0,
		Element,
		Wave,
		Hunsui,
		QuakeElement,
		Animal,
		Dog,
		Unique,
		BeamElement,
		Wood,
		Nuts,
		Sun,
		Crystal,
	}
	


	
	//---------------------------------------------------------------------
	//! ボタンステイツ.
	//---------------------------------------------------------------------
	public enum ButtonStates
	{
		STATE_NONE = 0,
		STATE_PRESSED,
		STATE_RELEASED,
		STATE_IDLE,
	}

	/// <summary>
	/// シーン番号とシーン状態.
	/// </summary>
	public class CScene
	{
		/// <summary>
		/// The values are sparse. LOGO, TITLE, MAIN and GAME_OVER share 1, 2, 3 and 7 with
		/// SCENE_SPLASH, SCENE_TITLE, SCENE_MAIN and SCENE_OVER in AllScenes, so casting between
		/// the two maps those scenes.
		/// </summary>
		public enum SCENE { LOGO = 1, TITLE = 2, MAIN = 3, GAME_OVER = 7 }
		public enum SCENE_STATE { STOP = 0, RENDERING = 2, LOADING = 3, PAUSE_AND_RENDERING = 4 }
	}

	public enum DogAniPtn { STAND = 0, SCRATCH, WALK, SLEEP, JUMP, WEAKNESS, SIT, HOLE, MARKING, HUNGRY, EAT, UNKO }

	public enum FacePtn { NORMAL = 0, SNIF, PEACE, SUSUMET, TABERU, SEMERU, HUNGRY, DEAD, TABERU_2, EVIL }

	public static class DogState { public const int State0 = 0, State1 = 1, Dead = -1; }

	public static class DIRECT { public const int Straight = 0, Right = 1, Left = 2; }

	/// <summary>
	/// CURTAIN and eDir both use 0 for left and 3 for right, so their values match numerically.
	/// </summary>
	public enum CURTAIN { LEFT = 0, RIGHT = 3 }

	public static class eDir { public const int Left = 0, Right = 3; }

	/// <summary>
	/// The values are not contiguous, so a BodyType cannot be used directly as a small array index.
	/// </summary>
	public enum BodyType { ROUND = 0, FAT = 111, MINI = 222, FLY = 333 }

	public static class eState { public const int Inactive = -2, Dead = -1; }

	public static class App
	{
		public static class Attr { public const int Normal = 0, Fire = 1, Aqua = 2; }
	}

	public static class ParaState { public const int Reside = 0; }

	public static class Grow { public const int D_3 = 2; }

	public enum USE_CABIN_TYPE { Firers = 1 }

	/// <summary>
	/// Handlers receive the touch start and end positions and the index of the button.
	/// </summary>
	public delegate void ButtonEvent_TouchUp( Vector2 v2StartPos, Vector2 v2EndPos, int iBtnIndex );
}
