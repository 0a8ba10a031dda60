/*
 * Reports whether the tour match selected by WorldTour.matchCount has already been completed, by
 * looking up the saved flag for that match. checkComplete clears the static unlocked field and
 * sets it to 1 only when the saved value for the current match is 1. Callers read unlocked after
 * the call. Matches 1 to 10 are always checked, while matches 11 to 50 are checked only when the
 * IAPUnlocked preference is 1.
 */
using UnityEngine;

public class MissionCompleteCheck : MonoBehaviour {
	/// <summary>
	/// Result of the latest checkComplete call: 1 when the current match's saved flag is 1,
	/// otherwise 0. Nothing else updates it, so read it only after calling checkComplete.
	/// </summary>
	public static int unlocked;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public static void checkComplete()
		{
		// Clearing first means a case that matches no branch below reports 0, not the previous
		// result. That covers matchCount 0, a negative count, a count above 50, or a gated match
		// from 11 up.
		unlocked = 0;

		// Each preference key is the letter m followed by the match number, so matchCount 7 reads
		// key m7. A key that was never saved reads as 0 and leaves unlocked at 0.
		if (WorldTour.matchCount == 1)
		{
		// Only the exact stored value 1 counts. Any other number, such as 2, leaves the match
		// reported as not complete.
		if (PlayerPrefs.GetInt("m1") == 1)
		{
		unlocked = 1;
		}
		}

		// Only one matchCount branch can run per call because matchCount is a single value, so the
		// order of these blocks does not change the result.
		if (WorldTour.matchCount == 2)
		{
		if (PlayerPrefs.GetInt("m2") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 3)
		{
		if (PlayerPrefs.GetInt("m3") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 4)
		{
		if (PlayerPrefs.GetInt("m4") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 5)
		{
		if (PlayerPrefs.GetInt("m5") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 6)
		{
		if (PlayerPrefs.GetInt("m6") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 7)
		{
		if (PlayerPrefs.GetInt("m7") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 8)
		{
		if (PlayerPrefs.GetInt("m8") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 9)
		{
		if (PlayerPrefs.GetInt("m9") == 1)
		{
		unlocked = 1;
		}
		}

		if (WorldTour.matchCount == 10)
		{
		if (PlayerPrefs.GetInt("m10") == 1)
		{
		unlocked = 1;
		}
		}

		// This gate wraps every check from 11 to 50. Example: matchCount 12 with m12 saved as 1
		// gives unlocked 1 when IAPUnlocked is 1. It gives 0 when IAPUnlocked is 0 or unset, since
		// GetInt then returns 0.
		if (PlayerPrefs.GetInt ("IAPUnlocked") == 1)
			{
			if (WorldTour.matchCount == 11)
			{
			if (PlayerPrefs.GetInt("m11") == 1)
			{
			unlocked = 1;
			}
			}

			if (WorldTour.matchCount == 12)
			{
			if (PlayerPrefs.GetInt("m12") == 1)
			{
			unlocked = 1;
			}
			}



			if (WorldTour.matchCount == 13)
			{
			if (PlayerPrefs.GetInt("m13") == 1)
			{
			unlocked = 1;
			}
			}



			if (WorldTour.matchCount == 14)
			{
			if (PlayerPrefs.GetInt("m14") == 1)
			{
			unlocked = 1;
			}
			}


			
			if (WorldTour.matchCount == 15)
			{
			if (PlayerPrefs.GetInt("m15") == 1)
			{
			unlocked = 1;
			}
			}



			if (WorldTour.matchCount == 16)
			{
			if (PlayerPrefs.GetInt("m16") == 1)
			{
			unlocked = 1;
			}
			}

			
			
			if (WorldTour.matchCount == 17)
			{
			if (PlayerPrefs.GetInt("m17") == 1)
			{
			unlocked = 1;
			}
			}



			if (WorldTour.matchCount == 18)
			{
			if (PlayerPrefs.GetInt("m18") == 1)
			{
			unlocked = 1;
			}
			}

			
			if (WorldTour.matchCount == 19)
			{
			if (PlayerPrefs.GetInt("m19") == 1)
			{
			unlocked = 1;
			}
			}



			if (WorldTour.matchCount == 20)
			{
			if (PlayerPrefs.GetInt("m20") == 1)
			{
			unlocked = 1;
			}
			}




			if (WorldTour.matchCount == 21)
			{
			if (PlayerPrefs.GetInt("m21") == 1)
			{
			unlocked = 1;
			}
			}
			
			

			if (WorldTour.matchCount == 22)
			{
			if (PlayerPrefs.GetInt("m22") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 23)
			{
			if (PlayerPrefs.GetInt("m23") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 24)
			{
			if (PlayerPrefs.GetInt("m24") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 25)
			{
			if (PlayerPrefs.GetInt("m25") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 26)
			{
			if (PlayerPrefs.GetInt("m26") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 27)
			{
			if (PlayerPrefs.GetInt("m27") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 28)
			{
			if (PlayerPrefs.GetInt("m28") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 29)
			{
			if (PlayerPrefs.GetInt("m29") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 30)
			{
			if (PlayerPrefs.GetInt("m30") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 31)
			{
			if (PlayerPrefs.GetInt("m31") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 32)
			{
			if (PlayerPrefs.GetInt("m32") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 33)
			{
			if (PlayerPrefs.GetInt("m33") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 34)
			{
			if (PlayerPrefs.GetInt("m34") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 35)
			{
			if (PlayerPrefs.GetInt("m35") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 36)
			{
			if (PlayerPrefs.GetInt("m36") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 37)
			{
			if (PlayerPrefs.GetInt("m37") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 38)
			{
			if (PlayerPrefs.GetInt("m38") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 39)
			{
			if (PlayerPrefs.GetInt("m39") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 40)
			{
			if (PlayerPrefs.GetInt("m40") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 41)
			{
			if (PlayerPrefs.GetInt("m41") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 42)
			{
			if (PlayerPrefs.GetInt("m42") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 43)
			{
			if (PlayerPrefs.GetInt("m43") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 44)
			{
			if (PlayerPrefs.GetInt("m44") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 45)
			{
			if (PlayerPrefs.GetInt("m45") == 1)
			{
			unlocked = 1;
			}
			} 
			
						
			if (WorldTour.matchCount == 46)
			{
			if (PlayerPrefs.GetInt("m46") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 47)
			{
			if (PlayerPrefs.GetInt("m47") == 1)
			{
			unlocked = 1;
			}
			}
			
			
			
			if (WorldTour.matchCount == 48)
			{
			if (PlayerPrefs.GetInt("m48") == 1)
			{
			unlocked = 1;
			}
			}
						
			if (WorldTour.matchCount == 49)
			{
			if (PlayerPrefs.GetInt("m49") == 1)
			{
			unlocked = 1;
			}
			}
			
			// Match 50 is the highest number checked, and nothing here looks at higher counts.
			if (WorldTour.matchCount == 50)
			{
			if (PlayerPrefs.GetInt("m50") == 1)
			{
			unlocked = 1;
			}
			}
		}

		}
}
