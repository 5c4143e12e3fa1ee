using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	public enum AllScenes
	{
		/// <summary>
		/// Scene values follow in order from 0, so inserting a member shifts every later value.
		/// </summary>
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
		/// <summary>
		/// The order matters because these values follow on from 0; code or data keyed by number
		/// depends on it.
		/// </summary>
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
		/// <summary>
		/// Members are numbered implicitly from 0, so new types belong at the end to keep the
		/// existing values.
		/// </summary>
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

	public delegate void ButtonEvent_TouchUp( Vector2 v2StartPos, Vector2 v2EndPos, int iBtnIndex );
}
