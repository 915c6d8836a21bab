/*
 * Keeps the settings and progress profile in a binary file under the save path: on Awake it loads
 * the file if present, otherwise it writes one with default values. The file holds the version and
 * two setting flags, followed by whatever the player, shop and mission manager write. All three
 * must therefore be reachable through clGameRefs before this component wakes.
 */
using UnityEngine;
using System.IO;

public class clProfileManager : MonoBehaviour
{
    #region Private Members

    private string pFilePath;
    private clProfileManagerDefs.clData pData;

    #endregion

    #region Public Members

    [HideInInspector]
    public bool pDataExists;

    #endregion

    #region Built-In Methods

    private void Awake()
    {
        // Defaults are set first, so a missing file is created with them.
        pData = new clProfileManagerDefs.clData();
        pFilePath = clAuxFunctions.mGetApplicationSavePath() + "profiles.dat";
        mInitiate();
    }
    #endregion

    #region Private Methods

    private void mInitiate()
    {
        pDataExists = File.Exists(pFilePath);
        if (pDataExists)
        {
            mLoadData();
        }
        else
        {
            mSaveData();
        }
    }
    #endregion

    #region Load & Save

    /// <summary>
    /// Reads fields in the same order mSaveData writes them. A failure part way leaves the fields
    /// read so far replaced and returns false.
    /// </summary>
    public bool mLoadData()
    {
        bool aDone = false;
        FileStream aStream = null;

        try
        {
            aStream = new FileStream(pFilePath, FileMode.Open);
            BinaryReader aReader = new BinaryReader(aStream);
            if (aReader != null)
            {
                pData.pHeader.pVersion = aReader.ReadInt32();
                pData.pSettings.pViewTutorial = aReader.ReadBoolean();
                pData.pSettings.pNoAds = aReader.ReadBoolean();
                clGameRefs.pPlayer.mLoadData(ref aReader);
                clGameRefs.pShop.mLoadData(ref aReader);
                clGameRefs.pMissionManager.pScript.mLoadData(ref aReader);
                aDone = true;
            }
            aReader.Close();
            aStream.Close();
        }
        catch (System.Exception aException)
        {
            Debug.Log("clProfiles::mLoadData -> Exception: " + aException.ToString());
        }
        finally
        {
            if (aStream != null)
            {
                aStream.Close();
            }
        }

        return aDone;
    }

    //--

    public bool mSaveData()
    {
        bool aDone = false;

        try
        {
            // FileMode.Create truncates an existing file, so a save that fails part way can leave
            // a partial file.
            FileStream aStream = new FileStream(pFilePath, FileMode.Create);
            BinaryWriter aWriter = new BinaryWriter(aStream);
            if (aWriter != null)
            {
                aWriter.Write(pData.pHeader.pVersion);
                aWriter.Write(pData.pSettings.pViewTutorial);
                aWriter.Write(pData.pSettings.pNoAds);
                clGameRefs.pPlayer.mSaveData(ref aWriter);
                clGameRefs.pShop.mSaveData(ref aWriter);
                clGameRefs.pMissionManager.pScript.mSaveData(ref aWriter);
            }
            aWriter.Close();
            aStream.Close();
            aDone = true;
        }
        catch (System.Exception aException)
        {
            Debug.Log("clProfiles::mSaveData -> Exception: " + aException.ToString());
        }

        return aDone;
    }
    #endregion

    #region Accessors

    public bool mGetTutorial()
    {
        return (pData.pSettings.pViewTutorial);
    }

    //--

    public void mSetTutorial(bool aEnabled)
    {
        // Setters change only memory; mSaveData must be called to keep the change.
        pData.pSettings.pViewTutorial = aEnabled;
    }

    //--

    public bool mGetNoAds()
    {
        return (pData.pSettings.pNoAds);
    }

    //--

    public void mSetNoAds(bool aEnabled)
    {
        pData.pSettings.pNoAds = aEnabled;
    }
    #endregion
}
