using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Gives the player one token a calendar day, checked from the menu's idle tasks. The day of the
/// last token is kept in dailytoken.dat beside the profile.
/// </summary>
public class clDailyManager : MonoBehaviour
{
	#region Constants

	private const string cDATA_FILENAME = "dailytoken.dat";
	private const int cDAILY_TOKENS = 1;

	#endregion

	#region Structures

	public struct stTokenClock
	{
		public bool pEnabled;
		public DateTime pDate;
		public int pOffset;
	}

	#endregion

	#region Private Members

	private stTokenClock pTokenClock;
	private DateTime pTokenDate;	// Day of the last token, as saved.
	private string pFilePath;

	#endregion

	#region Public Methods

	public void CheckDailyTokenReward()
	{
		if (mIsNewDay())
		{
			clGameRefs.pPlayer.mAddTokens(cDAILY_TOKENS);
			clGameRefs.pProfileManager.mSaveData();

			pTokenDate = DateTime.Now;
			mSaveData();

			clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_TOKENS_BANG");
		}

		// Later checks in this run measure from now.
		pTokenClock.pDate = DateTime.Now;
		pTokenClock.pOffset = (int)Time.realtimeSinceStartup;
		pTokenClock.pEnabled = true;
	}

	#endregion

	#region Private Methods

	private bool mIsNewDay()
	{
		// Within this run, the engine clock tells whether midnight has passed since the last check.
		if (pTokenClock.pEnabled)
		{
			return (clAuxFunctions.mAvaliateTime24h(pTokenClock.pDate, pTokenClock.pOffset).Ticks == 0);
		}

		// First check of this run: the saved day against today (no file: never given).
		mLoadData();
		DateTime lNow = DateTime.Now;
		return ((pTokenDate.Year != lNow.Year) || (pTokenDate.Month != lNow.Month) || (pTokenDate.Day != lNow.Day));
	}

	// Data persistence
	private void mLoadData()
	{
		if (!File.Exists(pFilePath))
		{
			return;
		}

		FileStream theFile = null;
		try
		{
			theFile = new FileStream(pFilePath, FileMode.Open);
			BinaryReader theReader = new BinaryReader(theFile);
			pTokenDate = new DateTime(theReader.ReadInt64());		// read 64bit long from file (dateTime)
			theReader.Close();
			theFile.Close();
		}
		catch (Exception exc)
		{
			Debug.Log("clDailyManager::mLoadData -> Exception: " + exc.ToString());
		}
		finally
		{
			if (theFile != null)
			{
				theFile.Close();
			}
		}
	}

	private void mSaveData()
	{
		try
		{
			FileStream theFile = new FileStream(pFilePath, FileMode.Create);
			BinaryWriter theWriter = new BinaryWriter(theFile);
			theWriter.Write(pTokenDate.Ticks);						// write 64bit long to file (dateTime)
			theWriter.Close();
			theFile.Close();
		}
		catch (Exception exc)
		{
			Debug.Log("clDailyManager::mSaveData -> Exception: " + exc.ToString());
		}
	}

	#endregion

	#region Built-In Methods

	private void Awake()
	{
		pFilePath = clAuxFunctions.mGetApplicationSavePath() + cDATA_FILENAME;
	}

	#endregion
}
