/*
 * Keeps the player's progress (distances, coins, tokens, chosen character and score) in one
 * stDefinition struct. It writes that struct to a binary stream and reads it back as seven 32-bit
 * integers. Counters change through small methods, and coin and token spending are clamped at
 * zero.
 */
using System.IO;

using UnityEngine;

/**
 * Jogador do Jogo
 **/
public class clPlayer 
{
    /**
     * Definições
     **/
    public struct stDistance
    {
        public int pBest;
        public int pTotal;
        public int pLast;
    }

    public struct stDefinition
    {
        public stDistance pDistance;
        public int        pCoins;
        public int        pTokens;
        public int        pCharID;
        public int        pScore;
    }

    /// <summary>
    /// A public struct field, so callers can also change values directly without going through the
    /// methods.
    /// </summary>
    public stDefinition pDefinition; // Definição do jogador
    
	/**
	 * Construtor
	 **/
	public clPlayer()
	{
        // Zera a distancia
        this.pDefinition.pDistance.pBest = 0;
        this.pDefinition.pDistance.pTotal = 0;
        this.pDefinition.pDistance.pLast = 0;
        this.pDefinition.pCoins = 0;
        // A new player starts with one token and every other value at zero.
        this.pDefinition.pTokens = 1;
        this.pDefinition.pCharID = 0;
        this.pDefinition.pScore = 0;
	}


    /**
     * Profile Operations
     **/
    public void mLoadData(ref BinaryReader aBR)
    {
        // A null reader leaves the current values in place; the reads follow the order of
        // mSaveData, and any change of order puts values into the wrong fields.
        if (aBR != null)
        {
            this.pDefinition.pDistance.pBest = aBR.ReadInt32();
            this.pDefinition.pDistance.pTotal = aBR.ReadInt32();
            this.pDefinition.pDistance.pLast = aBR.ReadInt32();
            this.pDefinition.pCoins = aBR.ReadInt32();
            this.pDefinition.pTokens = aBR.ReadInt32();
            this.pDefinition.pCharID = aBR.ReadInt32();
            this.pDefinition.pScore = aBR.ReadInt32();
        }
    }

    /// <summary>
    /// Writes seven Int32 values, 28 bytes in all, in the order mLoadData reads them.
    /// </summary>
    public void mSaveData(ref BinaryWriter aBW)
    {
        aBW.Write(this.pDefinition.pDistance.pBest);
        aBW.Write(this.pDefinition.pDistance.pTotal);
        aBW.Write(this.pDefinition.pDistance.pLast);
        aBW.Write(this.pDefinition.pCoins);
        aBW.Write(this.pDefinition.pTokens);
        aBW.Write(this.pDefinition.pCharID);
        aBW.Write(this.pDefinition.pScore);
    }

    /**
     * Métodos publicos
     **/
    // Distancia
    public void mSetRunningDistance(int aCurrent)
    {
        // Define melhor distancia
        if(aCurrent > this.pDefinition.pDistance.pBest)
        {
            this.pDefinition.pDistance.pBest = aCurrent;
        }

        // Last always takes the new run and total accumulates; for example, best 100, total 500
        // and a run of 150 give best 150, last 150 and total 650.
        this.pDefinition.pDistance.pLast = aCurrent;
        this.pDefinition.pDistance.pTotal += aCurrent;
    }

    public int mGetRunningDistanceBest()
    {
        return this.pDefinition.pDistance.pBest;
    }

    public int mGetCharacterID()
    {
        return this.pDefinition.pCharID;
    }

    public void mSetCharacterID(int aCharID)
    {
        this.pDefinition.pCharID = aCharID;
    }

    public int mGetGameScore()
    {
        return this.pDefinition.pScore;
    }

    /// <summary>
    /// Adds to a running score that is saved with the profile and not reset by this class.
    /// </summary>
    public void mAddGameScore(int aScore)
    {
        this.pDefinition.pScore += aScore;
    }

    // Coins
    public int mGetCoins()
    {
        return this.pDefinition.pCoins;
    }

    public void mAddCoins(int aCoins)
    {
        this.pDefinition.pCoins += aCoins;
    }

    /// <summary>
    /// Subtracts without going below zero; for example, 30 coins minus 50 gives 0 rather than -20.
    /// </summary>
    public void mDecCoins(int aCoins)
    {
        this.pDefinition.pCoins = 
            (this.pDefinition.pCoins - aCoins) > 0 ? (this.pDefinition.pCoins - aCoins) : 0;
    }

    // Tokens
    public int mGetTokens()
    {
        return this.pDefinition.pTokens;
    }

    public void mAddTokens(int aTokens)
    {
        this.pDefinition.pTokens += aTokens;
    }

    /// <summary>
    /// The same zero clamp as mDecCoins, applied to tokens.
    /// </summary>
    public void mDecTokens(int aTokens)
    {
        this.pDefinition.pTokens = 
            (this.pDefinition.pTokens - aTokens) > 0 ? (this.pDefinition.pTokens - aTokens) : 0;
    }
}
