/*
 * Shows one store item at a time: shopObje hides every item image and sets every thumbnail to
 * bg2's sprite, then shows the chosen item and gives its thumbnail bg's sprite. Start selects item
 * 0. Buy passes the sku on when an InAppManager instance exists.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Advertisements;


public class Shop : MonoBehaviour{

    public GameObject[] AllStoreImges;
    public GameObject bg, bg2;
    public GameObject[] SmallImages;
 
    // Use this for initialization
    void Start ()
    {
        SmallImages[0].GetComponent<Image>().sprite = bg.GetComponent<Image>().sprite;
        AllStoreImges[0].SetActive(true);
    }
	
    public void shopObje(int itemNumber)
    {
        // Both arrays are indexed by the same counter, so SmallImages needs at least as many
        // entries as AllStoreImges.
        for (var counter = 0; counter < AllStoreImges.Length; counter++)
        {
            AllStoreImges[counter].SetActive(false);
            SmallImages[counter].GetComponent<Image>().sprite = bg2.GetComponent<Image>().sprite;
        }
        SmallImages[itemNumber].GetComponent<Image>().sprite = bg.GetComponent<Image>().sprite;
        AllStoreImges[itemNumber].SetActive(true);
       

    }
    public void Buy(string sku)
    {
        if (InAppManager.Instance)
            InAppManager.Instance.PurchaseCall(sku);
    }
    
}
