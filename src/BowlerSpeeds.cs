/*
 * Picks the three candidate ball speeds for the current bowler from a fixed table. The table is
 * keyed by the stored opposition id, by which of bowlers A, B or C is active, and by whether that
 * bowler's aggression is above 5. Bowler.chooseLength indexes the result with speedIndex, and
 * BowlerLength then evaluates its curves at the chosen speed.
 */
using UnityEngine;

public class BowlerSpeeds : MonoBehaviour {
	public static int[] speedsArray; 
	
	public static int[] GetBallSpeeds()
	{
		// Each call builds a new array and also stores it in the static field, so arrays returned
		// earlier are left unchanged. Every entry starts at 0 and stays 0 when the opposition id
		// has no block below or none of bowlers A, B or C is active; bowler D has no entries here.
		speedsArray = new int[3];
		// Each opposition block tests a different id, so at most one of these separate ifs writes
		// the array.
		if(PlayerPrefs.GetInt("OppositionID") == 1) //australia
		{
			if(GameControl.bowlerActiveA == true)
			{
				// The two aggression tests cover every value, so an active bowler always gets all
				// three entries; an aggression of exactly 5 still takes the lower row.
				if(Bowler.bowlerAggressA <= 5)
				{
					// For this bowler, both aggression rows are 23 in every slot, so aggression
					// does not change its speed.
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 22;
					speedsArray[1] = 23;
					speedsArray[2] = 22;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					// Example: with id 1, bowler B active and aggression 6, the array is {24, 23,
					// 23}, and a speedIndex of 0 gives a ballSpeed of 24.
					speedsArray[0] = 24;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 22;
					}	
			}
		}

		if(PlayerPrefs.GetInt("OppositionID") == 4) //wi
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					speedsArray[0] = 22;
					speedsArray[1] = 22;
					speedsArray[2] = 22;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 22;
					speedsArray[1] = 23;
					speedsArray[2] = 22;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 20;
					speedsArray[2] = 23;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 22;
					}	
			}
		}

		if(PlayerPrefs.GetInt("OppositionID") == 3) //wiomen
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 20;
					speedsArray[2] = 24;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 22;
					speedsArray[1] = 23;
					speedsArray[2] = 22;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 20;
					speedsArray[2] = 23;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 24;
					speedsArray[2] = 23;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 22;
					}	
			}
		}
		
		// Ids 0, 8 and 6 share one table, so a missing OppositionID, which reads as 0, also lands
		// here.
		if(PlayerPrefs.GetInt("OppositionID") == 0 || PlayerPrefs.GetInt("OppositionID") == 8 || PlayerPrefs.GetInt("OppositionID") == 6) //sa
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 24;
					speedsArray[2] = 24;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 24;
					speedsArray[2] = 25;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 24;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 20;
					speedsArray[2] = 26;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 25;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 24;
					speedsArray[2] = 25;
					}	
			}
		}
		
		if(PlayerPrefs.GetInt("OppositionID") == 2) //Ire
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 24;
					speedsArray[2] = 20;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 20;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 20;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 24;
					speedsArray[2] = 26;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 20;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 25;
					}	
			}
		}
		
		// For id 5, the rows above aggression 5 are at least as fast in every slot as the rows at
		// 5 or below.
		if(PlayerPrefs.GetInt("OppositionID") == 5) //Pak
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 23;
					speedsArray[2] = 23;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 25;
					speedsArray[2] = 26;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 25;
					speedsArray[1] = 25;
					speedsArray[2] = 24;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					speedsArray[0] = 26;
					speedsArray[1] = 26;
					speedsArray[2] = 26;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 25;
					speedsArray[2] = 25;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 26;
					speedsArray[1] = 26;
					speedsArray[2] = 26;
					}	
			}
		}
		
		if(PlayerPrefs.GetInt("OppositionID") == 7) //Eng
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					// For id 7 bowler A, the rows swap ends: at aggression 5 or less slot 0 is 26
					// and slot 2 is 20, and above 5 slot 0 is 20 and slot 2 is 26.
					speedsArray[0] = 26;
					speedsArray[1] = 25;
					speedsArray[2] = 20;
					}
				else if(Bowler.bowlerAggressA > 5)
				{
					speedsArray[0] = 20;
					speedsArray[1] = 20;
					speedsArray[2] = 26;
					}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB <= 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 23;
					speedsArray[2] = 22;
					}
				else if(Bowler.bowlerAggressB > 5)
				{
					speedsArray[0] = 25;
					speedsArray[1] = 24;
					speedsArray[2] = 20;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					speedsArray[0] = 24;
					speedsArray[1] = 20;
					speedsArray[2] = 20;
					}
				else if(Bowler.bowlerAggressC > 5)
				{
					speedsArray[0] = 23;
					speedsArray[1] = 24;
					speedsArray[2] = 20;
					}	
			}
		}
		return speedsArray;
	}
}
