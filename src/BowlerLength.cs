/*
 * Builds the three candidate lengths as fifth-degree polynomials in Bowler.ballSpeed. As a side
 * effect, it adjusts Bowler.lengthIndex or Bowler.lineIndex for some oppositions and active
 * bowlers. Bowler.chooseLength indexes the returned array with lengthIndex after this call, so the
 * adjustments apply to the same delivery.
 */
using UnityEngine;

public class BowlerLength : MonoBehaviour {
	
	public static float[] lengthsArray;
	
	public static float[] GetBallLengths()
	{
		lengthsArray = new float[3];

		// Only this first curve has a constant term: at a ballSpeed of 0 it gives -853.08246,
		// while the other two give 0.
		lengthsArray[0] = 0.00011666667f * Mathf.Pow(Bowler.ballSpeed, 5) -
							0.01382197f * Mathf.Pow(Bowler.ballSpeed, 4) +
							0.6536212f  * Mathf.Pow(Bowler.ballSpeed, 3) -
							15.421147f  * Mathf.Pow(Bowler.ballSpeed, 2) + 
							181.53769f  * Mathf.Pow(Bowler.ballSpeed, 1) - 
							853.08246f;
		
		// Example: at a ballSpeed of 20 the five terms are about 5.329, -20.300, 27.206, -14.354
		// and 2.159, summing to roughly 0.04. The large terms nearly cancel, so small coefficient
		// changes shift the result a lot.
		lengthsArray[1] = 1.6652185e-6f * Mathf.Pow(Bowler.ballSpeed, 5) -
							0.00012687572f * Mathf.Pow(Bowler.ballSpeed, 4) +
							0.0034007083f  * Mathf.Pow(Bowler.ballSpeed, 3) - 
							0.035885394f  * Mathf.Pow(Bowler.ballSpeed, 2) + 
							0.10796981f  * Mathf.Pow(Bowler.ballSpeed, 1);
		
		lengthsArray[2] = -1.3660925e-6f * Mathf.Pow(Bowler.ballSpeed, 5) +
							0.00012282429f * Mathf.Pow(Bowler.ballSpeed, 4) -
							0.0040850276f  * Mathf.Pow(Bowler.ballSpeed, 3) +
							0.059051275f  * Mathf.Pow(Bowler.ballSpeed, 2) - 
							0.29603538f  * Mathf.Pow(Bowler.ballSpeed, 1);
		
		// The opposition blocks are separate ifs, but each tests a different stored id, so at most
		// one applies; a missing key reads as 0 and takes the block for id 0.
		if(PlayerPrefs.GetInt("OppositionID") == 1) //australia
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.lengthIndex == 2) //less short
				{
					Bowler.lengthIndex = 1;
				}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.lengthIndex == 2) //less short
				{
					Bowler.lengthIndex = 1;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.lengthIndex == 2) //less short
				{
					Bowler.lengthIndex = 1;
				}
			}
		}
		if(PlayerPrefs.GetInt("OppositionID") == 4) //wi
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.lengthIndex == 2) //straighter
				{
					Bowler.lineIndex = 0;
				}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.lengthIndex == 2) //straighter
				{
					Bowler.lineIndex = 0;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.lengthIndex == 2) //straighter
				{
					Bowler.lineIndex = 0;
				}
			}
		}
		if(PlayerPrefs.GetInt("OppositionID") == 2) //ireland
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.lengthIndex == 2) //less short
				{
					Bowler.lengthIndex = 1;
				}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.lengthIndex == 2) //offline
				{
					Bowler.lineIndex = 2;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.lengthIndex == 2) //short only
				{
					Bowler.lengthIndex = 2;
				}
			}
		}
		if(PlayerPrefs.GetInt("OppositionID") == 0) //SA
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.lengthIndex == 2) //straighter
				{
					Bowler.lineIndex = 0;
				}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.lengthIndex == 2) //straighter
				{
					Bowler.lineIndex = 0;
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.lengthIndex == 2) //straighter
				{
					Bowler.lineIndex = 0;
				}
			}
		}
		// For id 5, bowlers A and C move length 1 to length 2 only while their aggression is 5 or
		// less.
		if(PlayerPrefs.GetInt("OppositionID") == 5) //pakistan
		{
			if(GameControl.bowlerActiveA == true)
			{
				if(Bowler.bowlerAggressA <= 5)
				{
					if(Bowler.lengthIndex == 1) //more full
					{
						Bowler.lengthIndex = 2;
					}
				}
			}
			else if(GameControl.bowlerActiveB == true)
			{
				if(Bowler.bowlerAggressB > 5)
				{
					if(Bowler.lengthIndex == 1)
					{
						
					}
				}
			}
			else if(GameControl.bowlerActiveC == true)
			{
				if(Bowler.bowlerAggressC <= 5)
				{
					
					if(Bowler.lengthIndex == 1) //more full
					{
						Bowler.lengthIndex = 2;
					}
				}
			}
		}
		// The returned values depend only on the ballSpeed read at the top, not on the index
		// changes above.
		return lengthsArray;
	}
}
