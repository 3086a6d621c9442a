using UnityEngine;

/// <summary>
/// Used to special item quality.
/// </summary>
public enum Quality
{
    /// <summary>
    /// None.
    /// </summary>
    Quality_None = 0,
    
	/// <summary>
	/// white.
	/// </summary>
	Quality_White,
	WHITE = Quality_White,
	
	/// <summary>
	/// green.
	/// </summary>
	Quality_Green,
	GREEN = Quality_Green,
	
	/// <summary>
	/// Blue.
	/// </summary>
	Quality_Blue,
	
	/// <summary>
	/// Purple.
	/// </summary>
	Quality_Purple,
	
	/// <summary>
	/// Orange.
	/// </summary>
	Quality_Orange,
	
	/// <summary>
	/// Red.
	/// </summary>
	Quality_Red,

    /// <summary>
    /// PowerRed.
    /// </summary>
    Quality_PowerRed,

    /// <summary>
    /// all.
    /// </summary>
    Quality_Max
}
