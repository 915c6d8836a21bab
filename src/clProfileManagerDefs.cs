/*
 * Profile data types and their defaults: a new clData carries the current version, with tutorial
 * viewing on and ads not disabled. Header and settings are structs held by value inside clData.
 */
using UnityEngine;

public class clProfileManagerDefs
{
    #region Constants

    public const int cDATA_VERSION = 1;
    public const string cDATA_FILENAME = "profiles.dat";

    #endregion

    #region Data Classes

    public class clData
    {
        public stHeader pHeader;
        public stSettings pSettings;

        public clData()
        {
            pHeader.pVersion = cDATA_VERSION;
            pSettings.pViewTutorial = true;
            pSettings.pNoAds = false;
        }
    }
    #endregion

    #region Structures

    public struct stHeader
    {
        public int pVersion;
    }

    //--

    public struct stSettings
    {
        public bool pViewTutorial;
        public bool pNoAds;
    }

    #endregion
}
