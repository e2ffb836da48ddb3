/*
 * Fades a CanvasGroup's alpha at 0.2 per second, so a full fade takes 5 s, for example about
 * 0.0033 per frame at 60 fps. FadeOut starts a fade-out, blocks interaction and swaps the two
 * object lists. When alpha reaches 0, FadeIn swaps the lists back and clears TextOut.
 */
using UnityEngine;


public class FaderScript : MonoBehaviour {

    [Header("Fade UI Elements")]
    private CanvasGroup Canvas_Group;
    public bool TextIn;
    public bool TextOut;
    public TypeWriter Text;

    [SerializeField]
    private GameObject[] enableObjects;
    [SerializeField]
    private GameObject[] disableThemWhenItsEnable;
    void Start()
    {
        Canvas_Group = this.GetComponent<CanvasGroup>();

    }

  
    // Update is called once per frame
    void Update()
    {
        //To fade in UI component
        if (TextIn == true)
        {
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
                // FadeIn leaves TextIn false, so alpha rests at 0 until TextIn is set again.
                FadeIn();
            }
        }
    }
    public void FadeIn()
    {
        foreach (GameObject o in enableObjects)
        {
            o.SetActive(true);
        }
        foreach (GameObject o in disableThemWhenItsEnable)
        {
            o.SetActive(false);
        }
        TextOut = false;
        Canvas_Group.interactable = true;
    }
    public void FadeOut()
    {
        TextOut = true;
        TextIn = false;
        Canvas_Group.interactable = false;
        foreach (GameObject o in enableObjects)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in disableThemWhenItsEnable)
        {
            o.SetActive(true);
        }
    }
}
