/*
 * Runs the gun-selection menu. It shows primary guns as panels, buttons, big images and a rotating
 * 3D carousel, and handles buying through PrefsManager cash and gun status. Awake writes default
 * prefs and hides every gun, OnEnable starts the carousel turn, and Start shows the selected gun
 * and caches its WeaponStatus as selectedWeapon for the buy methods. Most buy buttons open a
 * confirm or not-enough-cash popup and disable mainCanvas until OnClickYes, OnClickNo or an OK
 * handler turns it back on. The gun with ID 2 is bought as a cross, charged at once.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeaponSelection : MonoBehaviour
{
	/// <summary>
	/// Static, so after the first Start it stays false for the rest of the app run.
	/// </summary>
	public static bool isStartGame = true;
	[Header("Primary Guns Data")]
	public Text primaryCategoryText;

	public GameObject primaryGunsPanel;

	public GameObject primaryGuns3DParent;
	public GameObject[] primaryGuns;
	public GameObject[] primaryGuns3D;
	public Image[] primaryBtnImage;
    public GameObject[] BigImagesOfGun;

	public Text totalCash;
    public Text CurrentCross;
	/// <summary>
	/// Set in Start from the selected gun; the buy methods read its gunPrice and gunID.
	/// </summary>
	[HideInInspector] public WeaponStatus selectedWeapon;
	[HideInInspector] public WeaponStatus selectedSecondary;

	public CanvasGroup mainCanvas;
	public GameObject primaryBuyPopUp;
	public GameObject secondaryBuyPopUp;
	public GameObject notEnoughCash;
	public static WeaponSelection instance;
	public AudioClip clicksound;
	public CanvasGroup CanvasGroupObjet;
	public Sprite selected;
	public Sprite nonSelected;
	public Color selectedCategory;
	public Color nonSelectedCategory;
	/// <summary>
	/// Plays the click only when the Sounds pref holds the string "True"; any other stored value,
	/// or no value, plays nothing.
	/// </summary>
	public void sounds () {
		if (PlayerPrefs.GetString ("Sounds").Equals ("True")) {
			GetComponent<AudioSource> ().PlayOneShot (clicksound);
		}
	}
	void Awake()
	{
		instance = this.gameObject.GetComponent<WeaponSelection> ();
        // Defaults are written only when a key is missing, so a new install starts with one cross
        // and UnlockAll at 0.
        if (!PlayerPrefs.HasKey("UnlockAll"))
        {
            PlayerPrefs.SetInt("UnlockAll", 0);
        }
        if (!PlayerPrefs.HasKey("Cross"))
        {
            PlayerPrefs.SetInt("Cross", 1);
        }

        CurrentCross.text= string.Empty+PlayerPrefs.GetInt("Cross");
        primaryGunsPanel.SetActive (true);
        primaryCategoryText.color = selectedCategory;
            primaryGuns3DParent.SetActive(true);
        // Every gun starts hidden and every button unselected; Start then turns on only the
        // selected one.
        for (int i = 0; i < primaryGuns.Length; i++) 
		{
			primaryGuns[i].SetActive (false);
		}

		for (int i = 0; i < primaryBtnImage.Length; i++) 
		{
			primaryBtnImage[i].sprite = nonSelected;
		}
	}

	void OnEnable()
	{
		// OnEnable runs after Awake and before Start, so this turn begins before selectedWeapon is
		// set. Because the previous index is 0, a selected gun of 0 returns at once.
		StartCoroutine(GunsUI(0,PrefsManager.getSelectedGun()));
	}

	void Start()
	{
        // PrefsManager.getSelectedGun must be a valid index into both primaryGuns and
        // primaryBtnImage.
        primaryGuns[PrefsManager.getSelectedGun()].SetActive(true);
        primaryBtnImage[PrefsManager.getSelectedGun()].sprite = selected;
        selectedWeapon = primaryGuns[PrefsManager.getSelectedGun()].GetComponent<WeaponStatus>();
        selectedWeapon.updateGunStatus(PrefsManager.getSelectedGun(), true);

		if (isStartGame) {
			isStartGame = false;
		}
	}

	void Update()
	{
		// Refreshed every frame, so purchases show up without an explicit update.
		this.totalCash.text = PrefsManager.getTotalCash ().ToString ();
	}

    



	/// <summary>
	/// Only the primary path does anything, and either popup disables mainCanvas until it is
	/// closed.
	/// </summary>
	public void BuyCross(bool isPrimary)
	{
		if (isPrimary) 
		{
			if(PrefsManager.getTotalCash() >= selectedWeapon.gunPrice)
			{
				primaryBuyPopUp.SetActive (true);
				mainCanvas.interactable = false;
			}
			else
			{
				this.notEnoughCash.SetActive(true);
				mainCanvas.interactable = false;
			}
		}
	}

	/// <summary>
	/// Everything is first reset to the unselected look, and only "Primary" turns it back on; any
	/// other category string leaves the panel hidden.
	/// </summary>
	public void onClickGunsCatoguryButton(string category)
	{
		primaryCategoryText.color = nonSelectedCategory;
		primaryGunsPanel.SetActive (false);

		primaryGuns3DParent.SetActive (false);

		switch (category) 
		{
		case "Primary": 
		{
			primaryGunsPanel.SetActive (true);
            primaryCategoryText.color = selectedCategory;
            primaryGuns3DParent.SetActive(true);
        } break;
		}
	}

	/// <summary>
	/// Hides every gun, 3D model and big image and clears every button, then shows only gunIndex.
	/// The same loop indexes primaryGuns3D, so it needs at least as many entries as primaryGuns.
	/// gunIndex must be valid in primaryGuns, primaryBtnImage and BigImagesOfGun.
	/// </summary>
	public void OnClickGunButton(int gunIndex)
	{
        CurrentCross.text = string.Empty + PlayerPrefs.GetInt("Cross");
        int PreviousIndex = PrefsManager.getSelectedGun();
        Debug.Log(PreviousIndex+ "PREVIOUS INDEX");
		for (int i = 0; i < primaryGuns.Length; i++) 
		{
			primaryGuns [i].SetActive (false);
			primaryGuns3D [i].SetActive (false);
		}

        for (int i = 0; i < BigImagesOfGun.Length; i++)
        {
            BigImagesOfGun[i].SetActive(false);
        }


		for (int i = 0; i < primaryBtnImage.Length; i++) 
		{
			primaryBtnImage[i].sprite = nonSelected;
		}
		primaryBtnImage [gunIndex].sprite = selected;
		primaryGuns [gunIndex].SetActive (true);
       
        BigImagesOfGun[gunIndex].SetActive(true);
	}
    public GameObject gunParent;
    
	public void OnClickSecondaryGunButton(int gunIndex)
	{
		
	}
    public GameObject weaponStatusRef;
    /// <summary>
    /// Turns gunParent about its y axis to the slot of currentIndex. Slots are spaced 360 / (gun
    /// count - 1) degrees using integer division, and the target is (currentIndex - 1) slots, so
    /// with 5 guns index 3 targets 180. Each 0.05 s step advances the lerp by 5 / |angle
    /// difference|. Going from 0 to 180 gives about 0.028, so about 36 steps or 1.8 s. Mathf.Lerp
    /// clamps the last step to the target.
    /// </summary>
    IEnumerator GunsUI(int previousIndex, int currentIndex)
    {
        if (previousIndex == currentIndex)
        {
            Debug.Log("same indexes");
            yield break;
        }
        
        // Input on this group stays off during the turn and is turned back on at the end.
        CanvasGroupObjet.interactable = false;
        weaponStatusRef.GetComponent<WeaponStatus>().lockObject.SetActive(false);
        float timecount = 0;
        float targetAngle = 0;
        float currentangle = gunParent.transform.rotation.eulerAngles.y;
        float speed = 0;
        targetAngle = (currentIndex-1) * (360 / (primaryGuns.Length -1));
        speed = 5 / (currentangle - targetAngle);
        if (speed < 0)
            speed *= -1;

        // When the angles match, 5 / 0 is infinite in float arithmetic, so a single loop step
        // reaches the target.
        if (speed == 0)
        {
            speed = .1f;
        }
            Debug.Log("speed :" + speed);
            Debug.Log("Target angle :" + targetAngle);
            Debug.Log("currentangle :" + currentangle);

            do
            {
                Debug.Log("came here");
                timecount += speed;
                float yRotation = Mathf.Lerp(currentangle, targetAngle, timecount);
                gunParent.transform.eulerAngles = new Vector3(gunParent.transform.eulerAngles.x, yRotation, gunParent.transform.eulerAngles.z);
                yield return new WaitForSeconds(0.05f);
            } while (timecount < 1);
        
		    // After the turn, the lock shows according to the selected gun's stored status, not
		    // currentIndex.
		    if (PrefsManager.getGunStatus (PrefsManager.getSelectedGun ()) == PrefsManager.unLocked)
            {
			    weaponStatusRef.GetComponent<WeaponStatus>().lockObject.SetActive(false);
            }
            else
            {
                weaponStatusRef.GetComponent<WeaponStatus>().lockObject.SetActive(true);
            }
		CanvasGroupObjet.interactable = true;
	}

	public void UnlockAll()
	{
		AddsManager.Instance.InappPurchase();
	}

	public void OnClickBuy(bool isPrimary)
	{


        // Gun ID 2 is handled as a cross purchase. It is allowed only while fewer than 8 crosses
        // are held, so the count reaches 8 at most. The price is charged at once without the
        // confirm popup.
        if (selectedWeapon.gunID == 2)
        {
            if (isPrimary)
            {
                if (PlayerPrefs.GetInt("Cross") < 8)
                {
                    if (PrefsManager.getTotalCash() >= selectedWeapon.gunPrice)
                    {
                        if (isPrimary)
                        {
                            // setTotalCash receives the negated price.
                            PrefsManager.setTotalCash(-(selectedWeapon.gunPrice));
                            selectedWeapon.updateGunStatus(PrefsManager.getSelectedGun(), true);
                            primaryBuyPopUp.SetActive(false);
                            mainCanvas.interactable = true;
                        }
                        else
                        {
                            PrefsManager.setTotalCash(-(selectedSecondary.gunPrice));
                            PrefsManager.setSecondaryStatus(PrefsManager.getSelectedSecondary(), PrefsManager.unLocked);
                            selectedSecondary.updateGunStatus(PrefsManager.getSelectedSecondary(), false);
                            secondaryBuyPopUp.SetActive(false);
                            mainCanvas.interactable = true;
                        }


                        // Each purchase adds one cross, and the label is refreshed.
                        PlayerPrefs.SetInt("Cross", PlayerPrefs.GetInt("Cross") + 1);
                        CurrentCross.text = string.Empty + PlayerPrefs.GetInt("Cross");

                    }
                    else
                    {
                        // Without enough cash the menu switches to the shop tab: shop on, weapon
                        // panels off, and the weapon group faded to 0 alpha. The tab sprites are
                        // then swapped so the shop tab gets the selected sprite.
                        this.gameObject.GetComponent<MenuManager>().Shop.SetActive(true);
                        this.gameObject.GetComponent<MenuManager>().Weapon.SetActive(false);
                        this.gameObject.GetComponent<MenuManager>().UperGunSelection.SetActive(false);
                        this.gameObject.GetComponent<MenuManager>().weapon.GetComponent<CanvasGroup>().alpha = 0;
                        this.gameObject.GetComponent<MenuManager>()._weapon.GetComponent<Image>().sprite = this.gameObject.GetComponent<MenuManager>()._shop.GetComponent<Image>().sprite;
                        this.gameObject.GetComponent<MenuManager>()._shop.GetComponent<Image>().sprite = this.gameObject.GetComponent<MenuManager>().SelectedImage.sprite;
                    }
                }
                else {
                    // warningText hides this message after 1.2 s.
                    Warning.text = "You Can't Carry Anymore Cross";
                    Warning.gameObject.SetActive(true);
                    StartCoroutine(warningText());
                }
            }
        }
        else
        {
            // Other primary guns only open the confirm popup here; OnClickYes does the charging.
            if (isPrimary)
            {
                if (PrefsManager.getTotalCash() >= selectedWeapon.gunPrice)
                {
                    primaryBuyPopUp.SetActive(true);
                    mainCanvas.interactable = false;
                }
                else
                {
                    this.gameObject.GetComponent<MenuManager>().Shop.SetActive(true);
                    this.gameObject.GetComponent<MenuManager>().Weapon.SetActive(false);
                    this.gameObject.GetComponent<MenuManager>().UperGunSelection.SetActive(false);
                    this.gameObject.GetComponent<MenuManager>().weapon.GetComponent<CanvasGroup>().alpha = 0;
                    this.gameObject.GetComponent<MenuManager>()._weapon.GetComponent<Image>().sprite = this.gameObject.GetComponent<MenuManager>()._shop.GetComponent<Image>().sprite;
                    this.gameObject.GetComponent<MenuManager>()._shop.GetComponent<Image>().sprite = this.gameObject.GetComponent<MenuManager>().SelectedImage.sprite;
                }
            }
            else
            {
                // Secondary guns show the not-enough-cash popup instead of switching to the shop.
                if (PrefsManager.getTotalCash() >= selectedSecondary.gunPrice)
                {
                    secondaryBuyPopUp.SetActive(true);
                    mainCanvas.interactable = false;
                }
                else
                {
                    this.notEnoughCash.SetActive(true);
                    mainCanvas.interactable = false;
                }
            }
        }
	}
    
    public Text Warning;
    IEnumerator warningText()
    {
        yield return new WaitForSeconds(1.2f);
        Warning.gameObject.SetActive(false);
        StopCoroutine(warningText());
    }
	/// <summary>
	/// Confirms a purchase: charges the price, marks the gun unlocked in prefs, refreshes its
	/// WeaponStatus, closes the popup and re-enables mainCanvas.
	/// </summary>
	public void OnClickYes(bool isPrimary)
	{
		if(isPrimary)
		{
			PrefsManager.setTotalCash(-(selectedWeapon.gunPrice));
			PrefsManager.setGunStatus (PrefsManager.getSelectedGun (),PrefsManager.unLocked);
			selectedWeapon.updateGunStatus(PrefsManager.getSelectedGun(),true);
			primaryBuyPopUp.SetActive(false);
			mainCanvas.interactable = true;
		}
		else
		{
			PrefsManager.setTotalCash(-(selectedSecondary.gunPrice));
			PrefsManager.setSecondaryStatus (PrefsManager.getSelectedSecondary(),PrefsManager.unLocked);
			selectedSecondary.updateGunStatus(PrefsManager.getSelectedSecondary(),false);
			secondaryBuyPopUp.SetActive(false);
			mainCanvas.interactable = true;
		}
	}

	/// <summary>
	/// Closes the popup without charging anything.
	/// </summary>
	public void OnClickNo(bool isPrimary)
	{
	    if(isPrimary)
		{
			primaryBuyPopUp.SetActive(false);
			mainCanvas.interactable = true;
		}
		else
		{
			secondaryBuyPopUp.SetActive(false);
			mainCanvas.interactable = true;
		}
	}

	public void OnClickNotEnoughCashOK()
	{
		notEnoughCash.SetActive(false);
		mainCanvas.interactable = true;
	}

	/// <summary>
	/// Closes the popup and re-enables the canvas before MenuManager opens the shop.
	/// </summary>
	public void OnClickNotEnoughStore()
	{
		notEnoughCash.SetActive(false);
		mainCanvas.interactable = true;
		this.gameObject.GetComponent<MenuManager>().OpenShop ();
	}

	public void OnClickBuyGrenade()
	{
	}

	public void OnClickFreeCash()
	{
		ShowRewardedAd ();
	}

	public void ShowRewardedAd()
	{
	}
}
