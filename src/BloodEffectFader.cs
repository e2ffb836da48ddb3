using UnityEngine;

public class BloodEffectFader : MonoBehaviour {

    [Header("Fade UI Elements")]
    private CanvasGroup Canvas_Group;
    public bool TextIn;
    public bool TextOut;

    // Use this for initialization
    void Start ()
    {
        Canvas_Group = this.GetComponent<CanvasGroup>();
        
    }

    // Update is called once per frame
    void Update ()
    {
        //To fade in UI component
	    if(TextIn == true)
        {
            // At 0.2 alpha per second, each fade takes about 5 s, so one full pulse in and out
            // lasts about 10 s and then loops.
            Canvas_Group.alpha += Time.deltaTime * 0.2f;
            if (Canvas_Group.alpha >= 1)
            {
                TextIn = false;
                TextOut = true;
            }
        }
        //To fade out UI component
        if (TextOut == true)
        {
            Canvas_Group.alpha -= Time.deltaTime * 0.2f;
            if (Canvas_Group.alpha <= 0)
            {
                TextIn = true;
                TextOut = false;
            }
        }
    }

}
