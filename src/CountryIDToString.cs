/*
 * Turns the two stored team selections into display names. GetBattingTeam maps CountryID and
 * GetBowlingTeam maps OppositionID, both over the same nine IDs 0 to 8 in the same order. Each
 * result is cached in its own static field and returned, and the Start and Update methods do
 * nothing.
 */
using UnityEngine;

public class CountryIDToString : MonoBehaviour
{
/// <summary>
/// Last batting-side name produced. It is also the value returned when CountryID matches none of
/// the branches, and null if no earlier call has set it.
/// </summary>
public static string countryBatterString;
/// <summary>
/// Same role for the bowling side, filled only by GetBowlingTeam.
/// </summary>
public static string countryBowlerString;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public static string GetBattingTeam()
        {

                // GetInt returns 0 for a key that was never saved, so with no stored selection
                // this first branch runs. The same ID numbers also select the name lists in
                // BatterNames (CountryID) and BowlerNames (OppositionID), so any renumbering here
                // has to be repeated there to keep names and teams matched.
                if (PlayerPrefs.GetInt("CountryID") == 0)
                {
                        countryBatterString = "Australia"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 1)
                {
                        countryBatterString = "Bangladesh"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 2)
                {
                    countryBatterString = "England"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 3)
                {
                    countryBatterString = "India"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 4)
                {
                    countryBatterString = "New Zealand"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 5)
                {
                    countryBatterString = "Pakistan"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 6)
                {
                    countryBatterString = "South Africa"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 7)
                {
                    countryBatterString = "Sri Lanka"; 
                }

                if (PlayerPrefs.GetInt("CountryID") == 8)
                {
                    countryBatterString = "West Indies"; 
                }
			return countryBatterString;
        }

        public static string GetBowlingTeam()
        {

                // OppositionID is read independently of CountryID, so both sides resolve to the
                // same team name when the two stored IDs are equal.
                if (PlayerPrefs.GetInt("OppositionID") == 0)
                {
                        countryBowlerString = "Australia"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 1)
                {
                        countryBowlerString = "Bangladesh"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 2)
                {
                        countryBowlerString = "England";
                }

                if (PlayerPrefs.GetInt("OppositionID") == 3)
                {
                        countryBowlerString = "India"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 4)
                {
                        countryBowlerString = "New Zealand"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 5)
                {
                        countryBowlerString = "Pakistan"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 6)
                {
                        countryBowlerString = "South Africa"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 7)
                {
                        countryBowlerString = "Sri Lanka"; 
                }

                if (PlayerPrefs.GetInt("OppositionID") == 8)
                {
                        countryBowlerString = "West Indies"; 
                }
		return countryBowlerString;
        }
}
