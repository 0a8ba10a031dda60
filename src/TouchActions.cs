/*
 * Caches the attached Animation and sets a touch flag at start; Update does nothing.
 */
using UnityEngine;

public class TouchActions : MonoBehaviour {
	
	private int Touchable;
	public Vector2 touchDelta;
	public Vector2 normalisedPos;
	public Animation batter;
	
	
	void Start () {
		Touchable = 1;
		batter = GetComponent<Animation>();
	}

	void Update()
	{

	}

}
