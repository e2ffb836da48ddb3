/*
 * Drains the player's health while this object is rendered, and drives the warning overlay. Each
 * frame Update reads Renderer.isVisible. When the object is visible, it shows the red and eye
 * images and animates the vision button only when UIController's _carryAblePlantVision is at least
 * 3. It also damages the player unless RedImageEffectBool is set. Otherwise it hides both images
 * and stops the button.
 */
using UnityEngine;

public class Frustum : MonoBehaviour
{
    /// <summary>
    /// Unity sets isVisible whenever any camera renders this object, the scene view included.
    /// </summary>
    private Renderer m_Renderer;

    public GameObject RedImage;
    public FPSPlayer Player;
    public GameObject EyeImage;
    public GameObject witch1;
    public GameObject witch2;
    public AudioClip LaaughtSound;


    AudioSource laugh;


    bool laughed;

    public GameObject VisionBtn;
    void Start()
    {
        m_Renderer = GetComponent<Renderer>();
        laugh = GetComponent<AudioSource>();
        laughed = false;

        laugh.PlayOneShot(LaaughtSound);
    }
    void Update()
    {
        if (m_Renderer.isVisible)
        {
            RedImage.SetActive(true);
            EyeImage.SetActive(true);

            if (UIController.instance._carryAblePlantVision >= 3)
            {
                VisionBtn.GetComponent<Animator>().enabled = true;

            }
            else
            {
                VisionBtn.GetComponent<Animator>().enabled = false;
                // Disabling the Animator leaves the button at its last animated size, so the scale
                // is put back to 1 by hand.
                VisionBtn.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);


            }
            print("Object is visible");
            if (Player.GetComponent<FPSPlayer>().RedImageEffectBool == false)
            {

                // 5.4 per second whatever the frame rate, e.g. 0.09 per frame at 60 fps.
                Player.GetComponent<FPSPlayer>().ApplyDamage(5.4f * Time.deltaTime, null, false);
                if (laughed == false)
                {
                    laughed = true;
                }

            }

        }
        else
        {
            print("Object is no longer visible");
            RedImage.SetActive(false);
            EyeImage.SetActive(false);

            VisionBtn.GetComponent<Animator>().enabled = false;
            VisionBtn.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);



        }
    }


}
