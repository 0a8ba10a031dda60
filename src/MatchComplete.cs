/*
 * Records tour progress in PlayerPrefs. The static writeComplete reads WorldTour.matchCount and
 * sets the matching key from m1 to m10 to 1 unconditionally. It sets keys m11 to m50 only when
 * IAPUnlocked equals 1, and then stores the count under currentMatch. Start and Update are empty,
 * so the class does its work only through that static call.
 */
using UnityEngine;

public class MatchComplete : MonoBehaviour 
{
		void Start () 
		{
	
		}
		
		// Update is called once per frame
		void Update () 
		{
	
		}
		
		/// <summary>
		/// Static, so callers invoke it without an instance. The checks are separate ifs, but each
		/// compares against a different constant, so at most one m key is written per call; calling
		/// it twice for the same match just rewrites 1.
		/// </summary>
		public static void writeComplete()
		{
				// Counts below 1 or above 50 match no branch and write no flag, yet still reach
				// the currentMatch write at the end.
				if (WorldTour.matchCount == 1) 
				{
						// The value 1 marks a match; nothing here ever clears a key, so a flag
						// once set stays set.
						PlayerPrefs.SetInt ("m1", 1);
				}
				if (WorldTour.matchCount == 2) 
				{
						PlayerPrefs.SetInt ("m2", 1);
				}
				if (WorldTour.matchCount == 3) 
				{
						PlayerPrefs.SetInt ("m3", 1);
				}
				if (WorldTour.matchCount == 4) 
				{
						PlayerPrefs.SetInt ("m4", 1);
				}
				if (WorldTour.matchCount == 5) 
				{
						PlayerPrefs.SetInt ("m5", 1);
				}
				if (WorldTour.matchCount == 6) 
				{
						PlayerPrefs.SetInt ("m6", 1);
				}
				if (WorldTour.matchCount == 7) 
				{
						PlayerPrefs.SetInt ("m7", 1);
				}
				if (WorldTour.matchCount == 8) 
				{
						PlayerPrefs.SetInt ("m8", 1);
				}
				if (WorldTour.matchCount == 9) 
				{
						PlayerPrefs.SetInt ("m9", 1);
				}
				if (WorldTour.matchCount == 10) 
				{
						PlayerPrefs.SetInt ("m10", 1);
				}
				
				// A missing key reads as 0, so for example matchCount 12 without the unlock writes
				// no m12 flag.
				if(PlayerPrefs.GetInt("IAPUnlocked") == 1)
				{
						if (WorldTour.matchCount == 11) 
						{
								PlayerPrefs.SetInt ("m11", 1);
						}
						if (WorldTour.matchCount == 12) 
						{
								PlayerPrefs.SetInt ("m12", 1);
						}
						if (WorldTour.matchCount == 13) 
						{
								PlayerPrefs.SetInt ("m13", 1);
						}
						if (WorldTour.matchCount == 14) 
						{
								PlayerPrefs.SetInt ("m14", 1);
						}
						if (WorldTour.matchCount == 15) 
						{
								PlayerPrefs.SetInt ("m15", 1);
						}
						if (WorldTour.matchCount == 16) 
						{
								PlayerPrefs.SetInt ("m16", 1);
						}
						if (WorldTour.matchCount == 17) 
						{
								PlayerPrefs.SetInt ("m17", 1);
						}
						if (WorldTour.matchCount == 18) 
						{
								PlayerPrefs.SetInt ("m18", 1);
						}
						if (WorldTour.matchCount == 19) 
						{
								PlayerPrefs.SetInt ("m19", 1);
						}
						if (WorldTour.matchCount == 20) 
						{
								PlayerPrefs.SetInt ("m20", 1);
						}
						if (WorldTour.matchCount == 21) 
						{
								PlayerPrefs.SetInt ("m21", 1);
						}
						if (WorldTour.matchCount == 22) 
						{
								PlayerPrefs.SetInt ("m22", 1);
						}
						if (WorldTour.matchCount == 23) 
						{
								PlayerPrefs.SetInt ("m23", 1);
						}
						if (WorldTour.matchCount == 24) 
						{
								PlayerPrefs.SetInt ("m24", 1);
						}
						if (WorldTour.matchCount == 25) 
						{
								PlayerPrefs.SetInt ("m25", 1);
						}
						if (WorldTour.matchCount == 26) 
						{
								PlayerPrefs.SetInt ("m26", 1);
						}
						if (WorldTour.matchCount == 27) 
						{
								PlayerPrefs.SetInt ("m27", 1);
						}
						if (WorldTour.matchCount == 28) 
						{
								PlayerPrefs.SetInt ("m28", 1);
						}
						if (WorldTour.matchCount == 29) 
						{
								PlayerPrefs.SetInt ("m29", 1);
						}
						if (WorldTour.matchCount == 30) 
						{
								PlayerPrefs.SetInt ("m30", 1);
						}
						if (WorldTour.matchCount == 31) 
						{
								PlayerPrefs.SetInt ("m31", 1);
						}
						if (WorldTour.matchCount == 32) 
						{
								PlayerPrefs.SetInt ("m32", 1);
						}
						if (WorldTour.matchCount == 33) 
						{
								PlayerPrefs.SetInt ("m33", 1);
						}
						if (WorldTour.matchCount == 34) 
						{
								PlayerPrefs.SetInt ("m34", 1);
						}
						if (WorldTour.matchCount == 35) 
						{
								PlayerPrefs.SetInt ("m35", 1);
						}
						if (WorldTour.matchCount == 36) 
						{
								PlayerPrefs.SetInt ("m36", 1);
						}
						if (WorldTour.matchCount == 37) 
						{
								PlayerPrefs.SetInt ("m37", 1);
						}
						if (WorldTour.matchCount == 38) 
						{
								PlayerPrefs.SetInt ("m38", 1);
						}
						if (WorldTour.matchCount == 39) 
						{
								PlayerPrefs.SetInt ("m39", 1);
						}
						if (WorldTour.matchCount == 40) 
						{
								PlayerPrefs.SetInt ("m40", 1);
						}
						if (WorldTour.matchCount == 41) 
						{
								PlayerPrefs.SetInt ("m41", 1);
						}
						if (WorldTour.matchCount == 42) 
						{
								PlayerPrefs.SetInt ("m42", 1);
						}
						if (WorldTour.matchCount == 43) 
						{
								PlayerPrefs.SetInt ("m43", 1);
						}
						if (WorldTour.matchCount == 44) 
						{
								PlayerPrefs.SetInt ("m44", 1);
						}
						if (WorldTour.matchCount == 45) 
						{
								PlayerPrefs.SetInt ("m45", 1);
						}
						if (WorldTour.matchCount == 46) 
						{
								PlayerPrefs.SetInt ("m46", 1);
						}
						if (WorldTour.matchCount == 47) 
						{
								PlayerPrefs.SetInt ("m47", 1);
						}
						if (WorldTour.matchCount == 48) 
						{
								PlayerPrefs.SetInt ("m48", 1);
						}
						if (WorldTour.matchCount == 49) 
						{
								PlayerPrefs.SetInt ("m49", 1);
						}
						if (WorldTour.matchCount == 50) 
						{
								PlayerPrefs.SetInt ("m50", 1);
						}
				}
				// Runs on every call whatever the count, so currentMatch can hold a value such as
				// 12 or 51 that has no flag written for it.
				PlayerPrefs.SetInt ("currentMatch", WorldTour.matchCount);
		}
}
