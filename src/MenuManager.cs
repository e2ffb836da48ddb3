/*
 * Switches the menu between the weapon-selection and shop panels and swaps the tab sprites so that
 * the open tab shows SelectedImage. counter records which tab holds it (true for weapon), so a
 * sprite swap only happens when the tab actually changes. The unlock methods open or close a
 * confirmation panel and pass the chosen sku to InAppManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour {

    public GameObject Shop, Weapon, UperGunSelection;
    public Image SelectedImage;
    public CanvasGroup weapon;
    public GameObject _shop, _weapon;
    private bool counter;
    public GameObject UnlockPanel;

    // Use this for initialization
    void Start ()
    {
        Weapon.SetActive(true);
        Shop.SetActive(false);
        counter = true;
        UperGunSelection.SetActive(false);
        _weapon.GetComponent<Image>().sprite = SelectedImage.sprite;
    }


   public void OpenShop()
    {
        Shop.SetActive(true);
        Weapon.SetActive(false);
        UperGunSelection.SetActive(false);
        weapon.GetComponent<CanvasGroup>().alpha = 0;
        if (counter)
        {
            // The weapon tab takes the shop tab's plain sprite before the shop tab gets the
            // selected one; in the reverse order both tabs would end up showing the selected
            // sprite.
            _weapon.GetComponent<Image>().sprite = _shop.GetComponent<Image>().sprite;
            _shop.GetComponent<Image>().sprite = SelectedImage.sprite;
            counter = false;
        }

    }
   public void OpenWeaponSelection()
    {
        weapon.GetComponent<CanvasGroup>().alpha = 1f;
        Weapon.SetActive(true);
        Shop.SetActive(false);
        UperGunSelection.SetActive(false);
        if (!counter)
        {
            _shop.GetComponent<Image>().sprite = _weapon.GetComponent<Image>().sprite;
            _weapon.GetComponent<Image>().sprite = SelectedImage.sprite;
            counter = true;
        }
    }
    public void UnLockAll()
    {
        UnlockPanel.SetActive(true);
    }
    public void UnLockAllYes(string sku)
    {
        // The purchase is only requested if an InAppManager instance exists, but the panel closes
        // either way.
        if(InAppManager.Instance)
        InAppManager.Instance.PurchaseCall(sku);
        UnlockPanel.SetActive(false);
    }
    public void UnLockAllNo()
    {
        UnlockPanel.SetActive(false);
    }
  
}
