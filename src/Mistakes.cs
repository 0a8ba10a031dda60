/*
 * Counts the player's mistakes in a static total that Start resets to 0. CheckMistakes adds one
 * for each stroke played without its matching Bowler flag, up to four per call, and the other two
 * methods add one each.
 */
using UnityEngine;

public class Mistakes : MonoBehaviour {

	public static int mistakes;

	
	// Use this for initialization
	void Start () {

	mistakes = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void CheckMistakes () {
	
	if(BasicTap.pullPlayed == true && Bowler.pullOn == false)
		{
		mistakes +=1;
		}
		
	if(BasicTap.cutPlayed == true && Bowler.cutOn == false)
		{
		mistakes +=1;
		}
		
	if(BasicTap.straightDrivePlayed == true && Bowler.straightDriveOn == false)
		{
		mistakes +=1;
		}
		
	if(BasicTap.coverDrivePlayed == true && Bowler.coverDriveOn == false)
		{
		mistakes +=1;
		}
	}
	
	public static void CheckHeadHits () {
	
	mistakes += 1; 
	}
	
	public static void AddOutMistakes () {
	mistakes +=1; 
	}
}
