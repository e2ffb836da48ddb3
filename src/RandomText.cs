/*
 * At start, shows a random one of the first six TipsList entries in Tips.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomText : MonoBehaviour {

    public Text Tips;
    public string[] TipsList;

    private int tipNumber;

	// Use this for initialization
	void Start () {
        tipNumber = Random.Range(0, 6);
        Tips.text = "" + TipsList[tipNumber];
   
	}
	
}
