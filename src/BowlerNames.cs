/*
 * Picks the name of the currently active bowler for the opposing side. The choice is keyed by the
 * stored OppositionID and by which of GameControl's three bowlerActive flags is set, and the
 * result is kept in a static field and returned.
 */
using UnityEngine;

public class BowlerNames : MonoBehaviour 
{
/// <summary>
/// Keeps its last value between calls. If OppositionID is outside 0 to 8 or no active flag is set,
/// GetBowlerName returns whatever it produced before, or null on the first call.
/// </summary>
public static string bowlerName;

public static string GetBowlerName()
	{
		if (PlayerPrefs.GetInt ("OppositionID") == 0)
		{
		// The three flag checks are separate ifs, so when more than one flag is true the later one
		// wins: C over B over A.
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Mitchell"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Ryan"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "James"; 
		}
		}

		if (PlayerPrefs.GetInt ("OppositionID") == 1)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Mashrafe"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Sohag"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Abdur"; 
		}
		}
		
		if (PlayerPrefs.GetInt ("OppositionID") == 2)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "James"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Stuart"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Ben"; 
		}
		}	
		
		if (PlayerPrefs.GetInt ("OppositionID") == 3)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Ishant"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Varun"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Ashok"; 
		}
		}
		
		if (PlayerPrefs.GetInt ("OppositionID") == 4)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Tim"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Mitchell"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Corey"; 
		}
		}
		
		if (PlayerPrefs.GetInt ("OppositionID") == 5)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Junaid"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Umar"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Anwar"; 
		}
		}	
		
		if (PlayerPrefs.GetInt ("OppositionID") == 6)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Dale"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Morne"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Wayne"; 
		}
		}
		
		if (PlayerPrefs.GetInt ("OppositionID") == 7)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Lasith"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Thisara"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Angelo"; 
		}
		}
		
		if (PlayerPrefs.GetInt ("OppositionID") == 8)
		{
		if (GameControl.bowlerActiveA)
		{
		bowlerName = "Tino"; 
		}
		if (GameControl.bowlerActiveB)
		{
		bowlerName = "Jason"; 
		}
		if (GameControl.bowlerActiveC)
		{
		bowlerName = "Dwayne"; 
		}
		}	
	
	// The value is not recomputed until the next call, so a caller must call again after the team
	// or the active flag changes.
	return bowlerName;
	}
}
