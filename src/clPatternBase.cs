using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data shapes for level pattern layouts, along with the action, scheme and difficulty codes used
/// to choose patterns.
/// </summary>
public class clPatternBase
{
	public struct stElementParam
	{
		public int pType;
		public int pID;
		public Vector3 pPosition;
		public Vector3 pScale;
		public float pAngleZ;
		public int pBehavior;
		public int pShader;
	}
	
	/// <summary>
	/// A plain serializable vector, so pattern data can be stored without depending on Unity's
	/// Vector3.
	/// </summary>
	[Serializable]
	public class clVector3
	{
		public float pX;
		public float pY;
		public float pZ;
		public clVector3(float aX, float aY, float aZ)
		{
			pX = aX;
			pY = aY;
			pZ = aZ;
		}
	}
	
	/// <summary>
	/// Serializable form of stElementParam, with its position and scale stored as clVector3.
	/// </summary>
	[Serializable]
	public class clElementEntry
	{
		public int pType;
		public int pID;
		public clVector3 pPosition;
		public clVector3 pScale;
		public float pAngleZ;
		public int pBehavior;
		public int pShader;
	}
	
	[Serializable]
	public class clPatternEntry
	{
		public string pName;		//Pattern name for quick identification (not used by the game engine but useful for developer).
		public bool pAllowWalls;	//Indicates if pattern allows walls when building it.
		public int pScheme;			//Indicates the present ground scheme, like time of the day or if there was a ufo attack, etc.
		public List<clElementEntry> pElement;		//List of elements that compound the pattern.
	}
	
	[Serializable]
	public class clPattern
	{
		public int pDifficulty;					//Indicates the difficulty level from the present pattern.
		public List<clPatternEntry> pPattern;	//List of patterns available.
	}
	
	public struct stPatternParam
	{
		public int pAction;		//Indicates the game action (tutorial, run, attack, special, etc).
		public int pDifficulty;	//Indicates the difficulty level from the present pattern.
		public int pScheme;		//Indicates the present ground scheme, like ruins, ground, void; time of the day or if there was a ufo attack, etc.
		public bool pAllowWalls;//Indicates if pattern allows walls when building it.
	}
	
	/// <summary>
	/// Difficulty -1 means no difficulty was chosen; real levels start at 0.
	/// </summary>
	public const int cPATTERN_DIFFICULTY_NULL = -1;
	public const int cPATTERN_DIFFICULTY_MONKEY = 0;	//Easy pattern for game always easy; existis by default, do not remove.
	public const int cPATTERN_DIFFICULTY_EASY = 1;		//Easy pattern for easy mode. Must have availability for all actions. Adding new levels should leave this one intact so players can feel safe and enjoy the easy challenge.
	public const int cPATTERN_DIFFICULTY_MEDIUM = 2;	//Medium pattern for medium mode. Can be not available for all actions. Can be adjusted for balance.
	public const int cPATTERN_DIFFICULTY_HARD = 3;		//Hard pattern for hard mode. Can be not available for all actions. Can be adjusted for balance.
	
	/// <summary>
	/// These enum values are taken from the constants above, so the two must be changed together.
	/// </summary>
	public enum enPatternDifficulty
	{
		Null = cPATTERN_DIFFICULTY_NULL,
		Monkey = cPATTERN_DIFFICULTY_MONKEY,
		Easy = cPATTERN_DIFFICULTY_EASY,
		Medium = cPATTERN_DIFFICULTY_MEDIUM,		
		Hard = cPATTERN_DIFFICULTY_HARD
	}
	
	/// <summary>
	/// Action code 0 means no action is defined.
	/// </summary>
	public const int cPATTERN_ACTION_NULL = 0;		//Game action not defined.
	public const int cPATTERN_ACTION_TUTORIAL = 1;	//Tutorial action.
	public const int cPATTERN_ACTION_RUN = 2;		//Run action.
	public const int cPATTERN_ACTION_ATTACK = 3;	//Attack action.
	public const int cPATTERN_ACTION_SPECIAL = 4;	//Special stage action.
	public const int cPATTERN_ACTION_HUNTER = 5;	//Hunter action.
	public const int cPATTERN_ACTION_CUSTOM = 6;	//Custom action.
	
	/// <summary>
	/// Scheme code 0 means no scheme is set; the enum below takes its values from these constants.
	/// </summary>
	public const int cPATTERN_SCHEME_NULL = 0;
	public const int cPATTERN_SCHEME_GENERIC = 1;
	public const int cPATTERN_SCHEME_ALIENTOASTY = 2;
	public const int cPATTERN_SCHEME_UFOBUILDER = 3;
	
	public enum enPatternAction
	{
		Null = cPATTERN_ACTION_NULL,			//Game action not defined.
		Tutorial = cPATTERN_ACTION_TUTORIAL,	//Tutorial action.
		Run = cPATTERN_ACTION_RUN,				//Run action.
		Attack = cPATTERN_ACTION_ATTACK,		//Attack action.
		Special = cPATTERN_ACTION_SPECIAL,		//Special stage action.
		Hunter = cPATTERN_ACTION_HUNTER,		//Hunter action.
		Custom = cPATTERN_ACTION_CUSTOM			//Custom action.
	}
	
	public enum enPatternScheme
	{
		Null = cPATTERN_SCHEME_NULL,
		Generic = cPATTERN_SCHEME_GENERIC,
		AlienToasty = cPATTERN_SCHEME_ALIENTOASTY,
		UFOBuilder = cPATTERN_SCHEME_UFOBUILDER
	}
}
