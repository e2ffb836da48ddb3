using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages gun/gear unlocking, selections
/// </summary>
public class WeaponStatus : MonoBehaviour
{
    /// <summary>
    /// Unique gun ID. Same gun must have same ID in all prefabs. Among guns ID's must be unique.
    /// </summary>
    public int gunID;

    /// <summary>
    /// Gun unlocking price
    /// </summary>
    public int gunPrice;

    /// <summary>
    /// Buy or lock button.
    /// </summary>
    public GameObject buyBtn;

    /// <summary>
    /// Play or equip button.
    /// </summary>
    public GameObject playBtn;

    /// <summary>
    /// A green tick mark or lock object.
    /// </summary>
    public GameObject lockObject;

    /// <summary>
    /// Coin price panel.
    /// </summary>
    public GameObject pricePanel;

    /// <summary>
    /// Is this a primary? So it cannot be a secondary or some other gear
    /// </summary>
    public bool isPrimary = true;   //set false for secondry or gear, set tru for weapon

    /// <summary>
    /// Enabling this card makes it the current selection: it saves its ID, refreshes its buttons
    /// and registers itself with WeaponSelection when that instance exists.
    /// </summary>
    private void OnEnable()
    {
        // isPrimary decides which saved slot and which WeaponSelection field this card writes, so
        // a secondary never changes the primary selection.
        if(isPrimary)
        {
            PrefsManager.setSelectedGun(gunID);
            updateGunStatus(gunID, true);
            if (WeaponSelection.instance)
            {
                WeaponSelection.instance.selectedWeapon = gameObject.GetComponent<WeaponStatus>();
            }
        }
        else
        {
            PrefsManager.setSelectedSecondary(gunID);
            updateGunStatus(gunID, false);
            if (WeaponSelection.instance)
            {
                WeaponSelection.instance.selectedSecondary = gameObject.GetComponent<WeaponStatus>();
            }
        }
    }

    /// <summary>
    /// Update lock/unlock, active, inactive status of the guns/gear
    /// </summary>
    /// <param name="gunID">Unique Weapon ID</param>
    /// <param name="isPrimary">Is it primary or secondaru</param>
    public void updateGunStatus(int gunID, bool isPrimary)
    {
        // Only primary cards toggle playBtn; secondary cards show or hide just the buy, lock and
        // price objects.
        if(isPrimary)
        {
            if (PrefsManager.getGunStatus(gunID) == PrefsManager.unLocked)
            {
                buyBtn.SetActive(false);
                lockObject.SetActive(false);
                pricePanel.SetActive(false);
                playBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                lockObject.SetActive(true);
                pricePanel.SetActive(true);
                // The price label must be the first child of pricePanel and carry a Text
                // component.
                pricePanel.transform.GetChild(0).GetComponent<Text>().text = gunPrice.ToString();
                playBtn.SetActive(false);
            }
        }
        else
        {
            if (PrefsManager.getSecondaryStatus(gunID) == PrefsManager.unLocked)
            {
                buyBtn.SetActive(false);
                pricePanel.SetActive(false);
                lockObject.SetActive(false);
            }
            else
            {
                buyBtn.SetActive(true);
                lockObject.SetActive(true);
                pricePanel.SetActive(true);
                pricePanel.transform.GetChild(0).GetComponent<Text>().text = gunPrice.ToString();
            }
        }
    }
}
