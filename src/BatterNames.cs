/*
 * Builds an eleven-entry list of player first names for the team chosen by the stored CountryID
 * preference. GetBatterNameArray allocates a fresh array on each call, stores it in the shared
 * static field and returns it. Callers holding an array from an earlier call keep those names,
 * while the field points at the new array.
 */
using UnityEngine;

public class BatterNames : MonoBehaviour 
{
/// <summary>
/// Holds the array from the most recent GetBatterNameArray call, and is null until that method has
/// run once.
/// </summary>
public static string [] batterNameList;

public static string [] GetBatterNameArray()
	{
		// A new array is made on every call, so a CountryID outside 0 to 8 matches no branch below
		// and yields eleven null entries, not the previous team's names.
		batterNameList = new string [11];
		// Each branch reads the preference again. PlayerPrefs.GetInt gives 0 for a key that was
		// never saved, so an unset CountryID selects this first list.
		if (PlayerPrefs.GetInt ("CountryID") == 0)
		{
		// Slots 0 to 10 are filled in order. The branches are separate ifs, but since the ID is
		// one value, at most one of them runs.
		batterNameList[0] = "Philip"; 
		batterNameList[1] = "Aaron"; 
		batterNameList[2] = "Shane"; 
		batterNameList[3] = "George"; 
		batterNameList[4] = "Adam"; 
		batterNameList[5] = "Glenn"; 
		batterNameList[6] = "Brad"; 
		batterNameList[7] = "James"; 
		batterNameList[8] = "Mitchell"; 
		batterNameList[9] = "Clint"; 
		batterNameList[10] = "Ryan"; 
		}

		if (PlayerPrefs.GetInt ("CountryID") == 1)
		{
		batterNameList[0] = "Tamim"; 
		batterNameList[1] = "Anamul"; 
		batterNameList[2] = "Mominul"; 
		batterNameList[3] = "Anamul"; 
		batterNameList[4] = "Mushfiqur"; 
		batterNameList[5] = "Naeem"; 
		batterNameList[6] = "Nasir"; 
		batterNameList[7] = "Mahmudullah"; 
		batterNameList[8] = "Sohag"; 
		batterNameList[9] = "Mashrafe"; 
		batterNameList[10] = "Abdur"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 2)
		{
		batterNameList[0] = "Alastair"; 
		batterNameList[1] = "Ian"; 
		batterNameList[2] = "Michael"; 
		batterNameList[3] = "Eoin"; 
		batterNameList[4] = "Joe"; 
		batterNameList[5] = "Jos"; 
		batterNameList[6] = "Matt"; 
		batterNameList[7] = "Ben"; 
		batterNameList[8] = "Stuart"; 
		batterNameList[9] = "Chris"; 
		batterNameList[10] = "James"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 3)
		{
		batterNameList[0] = "Rohit"; 
		batterNameList[1] = "Shikhar"; 
		batterNameList[2] = "Virat"; 
		batterNameList[3] = "Yuvraj"; 
		batterNameList[4] = "Suresh"; 
		batterNameList[5] = "Mahendra Singh"; 
		batterNameList[6] = "Ravindra"; 
		batterNameList[7] = "Ravichandran"; 
		batterNameList[8] = "Bhuvneshwar"; 
		batterNameList[9] = "Mohit"; 
		batterNameList[10] = "Mohammed"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 4)
		{
		batterNameList[0] = "Hamish"; 
		batterNameList[1] = "Anton"; 
		batterNameList[2] = "Grant"; 
		batterNameList[3] = "Ross"; 
		batterNameList[4] = "Corey"; 
		batterNameList[5] = "Brendan"; 
		batterNameList[6] = "James"; 
		batterNameList[7] = "Nathan"; 
		batterNameList[8] = "Tim"; 
		batterNameList[9] = "Mitchell"; 
		batterNameList[10] = "Kane"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 5)
		{
		batterNameList[0] = "Nasir"; 
		batterNameList[1] = "Ahmed"; 
		batterNameList[2] = "Mohammad"; 
		batterNameList[3] = "Umar"; 
		batterNameList[4] = "Sohaib"; 
		batterNameList[5] = "Umar"; 
		batterNameList[6] = "Shahid"; 
		batterNameList[7] = "Sohail"; 
		batterNameList[8] = "Saeed"; 
		batterNameList[9] = "Mohammad"; 
		batterNameList[10] = "Junaid"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 6)
		{
		batterNameList[0] = "Graeme"; 
		batterNameList[1] = "Hashim"; 
		batterNameList[2] = "Quinton"; 
		batterNameList[3] = "Jacques"; 
		batterNameList[4] = "Jean-Paul"; 
		batterNameList[5] = "David"; 
		batterNameList[6] = "Wayne"; 
		batterNameList[7] = "Vernon"; 
		batterNameList[8] = "Dale"; 
		batterNameList[9] = "Morne"; 
		batterNameList[10] = "Imran"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 7)
		{
		batterNameList[0] = "Kusal"; 
		batterNameList[1] = "Tillakaratne"; 
		batterNameList[2] = "Kumar"; 
		batterNameList[3] = "Dinesh"; 
		batterNameList[4] = "Lahiru"; 
		batterNameList[5] = "Angelo"; 
		batterNameList[6] = "Thisara"; 
		batterNameList[7] = "Seekkuge"; 
		batterNameList[8] = "Sachithra"; 
		batterNameList[9] = "Lasith"; 
		batterNameList[10] = "Suranga"; 
		}
		
		if (PlayerPrefs.GetInt ("CountryID") == 8)
		{
		batterNameList[0] = "Chris"; 
		batterNameList[1] = "Johnson"; 
		batterNameList[2] = "Marlon"; 
		batterNameList[3] = "Darren"; 
		batterNameList[4] = "Lendl"; 
		batterNameList[5] = "Narsingh"; 
		batterNameList[6] = "Dwayne"; 
		batterNameList[7] = "Darren"; 
		batterNameList[8] = "Jason"; 
		batterNameList[9] = "Sunil"; 
		batterNameList[10] = "Ravi"; 
		}
		
		// The returned reference is the same array stored in batterNameList, so changing an
		// element through either one changes both.
		return batterNameList;
	}

	void Update () {
		
	}
}
