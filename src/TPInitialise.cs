/*
 * Sets up a match scene from PlayerPrefs: it seeds the innings figures, spawns the opposition's
 * stadium, and gives the batsman and bowler their team materials. Start first writes fixed test
 * values into PlayerPrefs and then reads them back, so those keys drive every later step. Other
 * scripts read the static fields; TPShotResult, for example, increments wicketsLost and sets
 * NotFirstWicket before reloading a scene. Static fields survive a scene load, so the counts carry
 * over whenever the init block is skipped.
 */
using UnityEngine;

public class TPInitialise : MonoBehaviour {

	public GameObject crowd;
	/// <summary>
	/// Start replaces any material assigned in the Inspector with the one loaded from Resources.
	/// </summary>
	public Material matAus;
	public Material matBan;
	public Material matEng;
	public Material matInd;
	public Material matNZ;
	public Material matPak;
	public Material matSA;
	public Material matSL;
	public Material matWI;
	/// <summary>
	/// Because this is static, the name survives scene loads; if CountryID is outside 0 to 8, Start
	/// leaves the previous value in place.
	/// </summary>
	public static string countryName;
	public static string oppositionName;
	public static int countTotalMatchInit;
	public GameObject stadiumAus;
	public GameObject stadiumBan;
	public GameObject stadiumEng;
	public GameObject stadiumInd;
	public GameObject stadiumNZ;
	public GameObject stadiumPak;
	public GameObject stadiumSA;
	public GameObject stadiumSL;
	public GameObject stadiumWI;
	public static int target;
	public static int wicketsLost;
	public static int countOvers;
	
	public Vector3 origin;
	/// <summary>
	/// Start finds this by tag, overriding any Inspector reference, and uses its renderer without a
	/// null check, so an object tagged Batsman must exist.
	/// </summary>
	public GameObject batsman;
	public GameObject bowlerRenderer;
		
	void Start ()
	{
		
		//Initialisations for testing
		PlayerPrefs.SetInt("OppositionID",1);
		PlayerPrefs.SetInt("TargetInit", 100);
		PlayerPrefs.SetInt("countOversInit", 5);
		PlayerPrefs.SetInt("currentScoreInit",50);
		PlayerPrefs.SetInt("wicketsLostInit",4);
		
		// Find the mesh renderer and assign a material to it
		batsman = GameObject.FindWithTag("Batsman");
		bowlerRenderer = GameObject.FindGameObjectWithTag("BowlerRenderer");
		target = PlayerPrefs.GetInt("TargetInit");
		
		// GetInt returns 0 for a missing key, so a fresh game takes this branch. Once TPShotResult
		// sets NotFirstWicket to 1 on a dismissal, the branch is skipped and the static wickets,
		// score and overs from the earlier load are kept.
		if (PlayerPrefs.GetInt("NotFirstWicket")==0)
		{
			wicketsLost = PlayerPrefs.GetInt("wicketsLostInit");
			Timing.scoreCurrent = PlayerPrefs.GetInt("currentScoreInit");
			countOvers = PlayerPrefs.GetInt("countOversInit");
			TPGameControl.individualScoreReset = Timing.scoreCurrent;
			
			// Balls in the innings at six per over; with the test value of 5 overs this is 30.
			countTotalMatchInit = 6*countOvers;
		}
		
		// Each ID from 0 to 8 spawns one stadium prefab at the world origin, and any other value
		// spawns none; with the test value of 1 that is stadiumBan.
		if (PlayerPrefs.GetInt("OppositionID")==0)
		{		
			Instantiate(stadiumAus,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==1)
		{		
			Instantiate(stadiumBan,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==2)
		{		
			Instantiate(stadiumEng,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==3)
		{		
			Instantiate(stadiumInd,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==4)
		{		
			Instantiate(stadiumNZ,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==5)
		{		
			Instantiate(stadiumPak,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==6)
		{		
			Instantiate(stadiumSA,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==7)
		{		
			Instantiate(stadiumSL,Vector3.zero, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("OppositionID")==8)
		{		
			Instantiate(stadiumWI,Vector3.zero, Quaternion.identity);
		}
		
		// Resources.Load returns null when no asset has that name, and the as cast then leaves the
		// field null. These loads must come before the material blocks below, which read the
		// fields.
		matAus = Resources.Load("Batsman_Aus", typeof(Material)) as Material;
		matBan = Resources.Load("Batsman_Ban", typeof(Material)) as Material;
		matEng = Resources.Load("Batsman_Eng", typeof(Material)) as Material;
		matInd = Resources.Load("Batsman_Ind", typeof(Material)) as Material;
		matNZ = Resources.Load("Batsman_NZ", typeof(Material)) as Material;
		matPak = Resources.Load("Batsman_Pak", typeof(Material)) as Material;
		matSA = Resources.Load("Batsman_SA", typeof(Material)) as Material;
		matSL = Resources.Load("Batsman_SL", typeof(Material)) as Material;
		matWI = Resources.Load("Batsman_WI", typeof(Material)) as Material;
		
		// CountryID uses the same 0 to 8 order as OppositionID, pairing each index with one
		// material and one display name.
		if (PlayerPrefs.GetInt("CountryID")==0)
		{
			batsman.renderer.material = matAus;
			countryName = "Australia";
		}		
		if (PlayerPrefs.GetInt("CountryID")==1)
		{
			batsman.renderer.material = matBan;
			countryName = "Bangladesh";
		}		
		if (PlayerPrefs.GetInt("CountryID")==2)
		{
			batsman.renderer.material = matEng;
			countryName = "England";
		}		
		if (PlayerPrefs.GetInt("CountryID")==3)
		{
			batsman.renderer.material = matInd;
			countryName = "India";
		}		
		if (PlayerPrefs.GetInt("CountryID")==4)
		{
			batsman.renderer.material = matNZ;
			countryName = "New Zealand";
		}		
		if (PlayerPrefs.GetInt("CountryID")==5)
		{
			batsman.renderer.material = matPak;
			countryName = "Pakistan";
		}		
		if (PlayerPrefs.GetInt("CountryID")==6)
		{
			batsman.renderer.material = matSA;
			countryName = "South Africa";
		}		
		if (PlayerPrefs.GetInt("CountryID")==7)
		{
			batsman.renderer.material = matSL;
			countryName = "Sri Lanka";
		}		
		if (PlayerPrefs.GetInt("CountryID")==8)
		{
			batsman.renderer.material = matWI;
			countryName = "West Indies";
		}	
		
		// The bowler is optional: when no object has the BowlerRenderer tag, no material is set
		// and oppositionName keeps its previous value.
		if(bowlerRenderer)
		{
			if (PlayerPrefs.GetInt("OppositionID")==0)
			{
				bowlerRenderer.renderer.material = matAus;
				oppositionName = "Australia";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==1)
			{
				bowlerRenderer.renderer.material = matBan;
				oppositionName = "Bangladesh";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==2)
			{
				bowlerRenderer.renderer.material = matEng;
				oppositionName = "England";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==3)
			{
				bowlerRenderer.renderer.material = matInd;
				oppositionName = "India";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==4)
			{
				bowlerRenderer.renderer.material = matNZ;
				oppositionName = "New Zealand";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==5)
			{
				bowlerRenderer.renderer.material = matPak;
				oppositionName = "Pakistan";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==6)
			{
				bowlerRenderer.renderer.material = matSA;
				oppositionName = "South Africa";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==7)
			{
				bowlerRenderer.renderer.material = matSL;
				oppositionName = "Sri Lanka";
			}		
			if (PlayerPrefs.GetInt("OppositionID")==8)
			{
				bowlerRenderer.renderer.material = matWI;
				oppositionName = "West Indies";
			}
		}
	
		crowd = GameObject.FindGameObjectWithTag("Crowd");
	}
	

	void Update ()
	{
		
	}
}
