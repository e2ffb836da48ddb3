using UnityEngine;

public class DogCross : MonoBehaviour {

    public AI DogAi;

	// Update is called once per frame
	void Update ()
    {
        // Each frame, any change of the dog's faction to 2 is turned back to 1.
        if (DogAi.GetComponent<AI>().factionNum == 2)
        {
            DogAi.GetComponent<AI>().factionNum = 1;
        }
    }
}
