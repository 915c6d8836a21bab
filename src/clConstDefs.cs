using UnityEngine;

/// <summary>
/// Store character IDs of the runner selection screen (clSubRunners). Each is the runner of
/// clRunnerDefs at the same place in the screen's list, so the ID also selects the runner
/// definition and the characters' shop product.
/// </summary>
public class clConstDefs
{
	#region Characters

	public class CHARACTER_DEFAULT_IDS
	{
		public const int DEFAULT_CHARACTER = clRunnerDefs.cRUNNER_A;
	}

	public class CHARACTER_NFAC_IDS
	{
		public const int NFAC_CHARACTER = clRunnerDefs.cRUNNER_B;
	}

	public class CHARACTER_NANO_IDS
	{
		public const int NANO_CHARACTER = clRunnerDefs.cRUNNER_C;
	}

	public class CHARACTER_HOVER_IDS
	{
		public const int HOVER_CHARACTER = clRunnerDefs.cRUNNER_D;
	}

	public class CHARACTER_MATRIX_IDS
	{
		public const int MATRIX_CHARACTER = clRunnerDefs.cRUNNER_E;
	}

	public class CHARACTER_AZHANTI_IDS
	{
		public const int AZHANTHI_CHARACTER = clRunnerDefs.cRUNNER_F;
	}

	public class CHARACTER_ARC_IDS
	{
		public const int ARC_CHARACTER = clRunnerDefs.cRUNNER_G;
	}

	public class CHARACTER_ASSASSIN_IDS
	{
		public const int ASSASIN_CHARACTER = clRunnerDefs.cRUNNER_H;
	}

	public class CHARACTER_MECH_IDS
	{
		public const int MECH_CHARACTER = clRunnerDefs.cRUNNER_I;
	}

	public class CHARACTER_SEC_IDS
	{
		public const int SEC_CHARACTER = clRunnerDefs.cRUNNER_J;
	}

	public class CHARACTER_BUG_IDS
	{
		public const int BUG_CHARACTER = clRunnerDefs.cRUNNER_K;
	}

	public class CHARACTER_DEP_IDS
	{
		public const int DEP_CHARACTER = clRunnerDefs.cRUNNER_L;
	}

	public class CHARACTER_DOOM_IDS
	{
		public const int DOOM_CHARACTER = clRunnerDefs.cRUNNER_M;
	}

	#endregion
}
