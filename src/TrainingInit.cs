/*
 * Dresses the batsman for the player's chosen country. Start loads nine materials from Resources,
 * finds the object tagged Batsman, and reads the stored CountryID. An ID from 0 to 8 sets the
 * matching material and the static countryName, which other classes can read. The order matters:
 * the materials and the batsman must be loaded before the ID checks use them.
 */
using UnityEngine;

public class TrainingInit : MonoBehaviour {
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
    /// Static, so it keeps its value across scene loads; it is null until a valid ID has been seen.
    /// </summary>
    public static string countryName;
    public GameObject batsman;
	// Use this for initialization
	void Start () {
            // Resources.Load only finds assets under a Resources folder and returns null when the
            // name is not found.
            matAus = (Material)Resources.Load("Batsman_Aus", typeof(Material));
            matBan = (Material)Resources.Load("Batsman_Ban", typeof(Material));
            matEng = (Material)Resources.Load("Batsman_Eng", typeof(Material));
            matInd = (Material)Resources.Load("Batsman_Ind", typeof(Material));
            matNZ = (Material)Resources.Load("Batsman_NZ", typeof(Material));
            matPak = (Material)Resources.Load("Batsman_Pak", typeof(Material));
            matSA = (Material)Resources.Load("Batsman_SA", typeof(Material));
            matSL = (Material)Resources.Load("Batsman_SL", typeof(Material));
            matWI = (Material)Resources.Load("Batsman_WI", typeof(Material));
            batsman = GameObject.FindWithTag("Batsman");

            // GetInt returns 0 when the key has never been saved, so a new player gets the first
            // branch. An ID outside 0–8 leaves the material and countryName unchanged.
            if (PlayerPrefs.GetInt("CountryID") == 0)
            {
                batsman.renderer.material = matAus;
                countryName = "Australia";
            }
            if (PlayerPrefs.GetInt("CountryID") == 1)
            {
                batsman.renderer.material = matBan;
                countryName = "Bangladesh";
            }
            if (PlayerPrefs.GetInt("CountryID") == 2)
            {
                batsman.renderer.material = matEng;
                countryName = "England";
            }
            if (PlayerPrefs.GetInt("CountryID") == 3)
            {
                batsman.renderer.material = matInd;
                countryName = "India";
            }
            if (PlayerPrefs.GetInt("CountryID") == 4)
            {
                batsman.renderer.material = matNZ;
                countryName = "New Zealand";
            }
            if (PlayerPrefs.GetInt("CountryID") == 5)
            {
                batsman.renderer.material = matPak;
                countryName = "Pakistan";
            }
            if (PlayerPrefs.GetInt("CountryID") == 6)
            {
                batsman.renderer.material = matSA;
                countryName = "South Africa";
            }
            if (PlayerPrefs.GetInt("CountryID") == 7)
            {
                batsman.renderer.material = matSL;
                countryName = "Sri Lanka";
            }
            if (PlayerPrefs.GetInt("CountryID") == 8)
            {
                batsman.renderer.material = matWI;
                countryName = "West Indies";
            }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
