/*
 * Start calls InMobiAndroid to initialise and load an interstitial. Once Time.time, counted from
 * application start, reaches six seconds, Update sends users without a FirstUse key to MenuPlayer
 * with Difficulty 1, and everyone else to MenuMain with a default Difficulty of 2.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
		void Start () 
		{
				InMobiAndroid.initialize("YOUR_INMOBI_APP_ID"); 
				InMobiAndroid.loadInterstitial("YOUR_INMOBI_APP_ID");
		}
		
		// Update is called once per frame
		void Update () 
		{
				if (Time.time >= 6) 
				{
						if (!PlayerPrefs.HasKey ("FirstUse")) 
						{
								PlayerPrefs.SetInt ("Difficulty", 1);
								Application.LoadLevel ("MenuPlayer");
						} 
						else 
						{
								if (!PlayerPrefs.HasKey ("Difficulty")) 
								{
										PlayerPrefs.SetInt ("Difficulty", 2);
								}
								Application.LoadLevel ("MenuMain");
						}
				}
		}
}
