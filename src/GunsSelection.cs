/*
 * Weapon shop without video rewards or ads. Start raises "Unlocked" as needed, shows the cash and
 * unhides owned guns. Update logs the scroller position and slides this object toward the selected
 * TargetPositions entry. buyWeapon applies the same name, level and price rules as the other shop.
 * The cash label changes only in Start and after a purchase, and the popup texts differ from the
 * other shop.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop variant that makes sure at least the first gun is owned ("Unlocked" 1) on every Start.
/// </summary>
public class GunsSelection : MonoBehaviour
{
    public int[] prices;
    public GameObject[] locks;
    public GameObject[] buyBtn;
    public GameObject[] tick;
    public int unlocked;
    public int level;
    public GameObject lessCashPopUp;
    public GameObject nextWeapon;
    public GameObject prevWeapon;

    public int cash;
    public Text cashText;
    public Text MaxCash;
    public Vector3[] TargetPositions;
    private int index;
    public GameObject scroller;
    void Start()
    {
        // Keeps earlier purchases; a first visit owns the first gun.
        PlayerPrefs.SetInt("Unlocked",Mathf.Max(1,PlayerPrefs.GetInt("Unlocked")));
        cashText.text = string.Empty + PlayerPrefs.GetInt("Score");
        level = PlayerPrefs.GetInt("Level");
        checkLocking();
    }
    void checkLocking()
    {
        // Start raises Unlocked to at least 1 before this runs, so the first gun is unhidden at
        // least. The arrays must be as long as Unlocked.
        unlocked = PlayerPrefs.GetInt("Unlocked");
        for(int i= 0; i<unlocked;i++)
        {
            locks[i].SetActive(false);
            buyBtn[i].SetActive(false);
            tick[i].SetActive(true);
        }
    }
    private void Update()
    {
        // Writes to the log on every frame.
        Debug.Log(scroller.transform.position);
        // Closes 10% of the gap to the target each frame.
        transform.position = Vector3.Lerp(transform.position,TargetPositions[index],0.1f);
    }

    public void nextWeponClick()
    {
        if(index<TargetPositions.Length-1)
        {
            index++;
        }
    }
    
    public void PrevClick()
    {
        if(index>0)
        {
            index--;
        }
    }

    public void ok() 
    {
        lessCashPopUp.SetActive(false);
    }
    void updateCash(int gunPrice)
    {
            // Subtracts without a floor; buyWeapon has already checked that Score covers the
            // price.
            PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")-gunPrice);
                cashText.text = string.Empty + PlayerPrefs.GetInt("Score");
    }
    /// <summary>
    /// Example: a player at level 7 with enough Score can buy with "buy2" or "buy3", but "buy4"
    /// fails because it needs level 9 and shows the popup.
    /// </summary>
    public void buyWeapon(GameObject btn)
    {
    
        if(btn.name.Contains("buy2"))
        {
            if(level>=3 && PlayerPrefs.GetInt("Score")>=prices[0])
            {
                PlayerPrefs.SetInt("CurrentGUN",1);
                PlayerPrefs.SetInt("Unlocked",2);
                updateCash(prices[0]);
                checkLocking();
            }else
            {
                MaxCash.text = "200";
                lessCashPopUp.SetActive(true);
            }
        }else if(btn.name.Contains("buy3"))
        {
            if(level>=6 && PlayerPrefs.GetInt("Score")>=prices[1])
            {
                PlayerPrefs.SetInt("CurrentGUN",2);
                PlayerPrefs.SetInt("Unlocked",3);
                updateCash(prices[1]);
                checkLocking();
            }else
            {
                MaxCash.text = "300";
                lessCashPopUp.SetActive(true);
            }
        }else if(btn.name.Contains("buy4"))
        {
            if(level>=9 && PlayerPrefs.GetInt("Score")>=prices[2])
            {
                PlayerPrefs.SetInt("CurrentGUN",3);
                PlayerPrefs.SetInt("Unlocked",4);
                updateCash(prices[2]);
                checkLocking();
            }else
            {
                MaxCash.text = "400";
                lessCashPopUp.SetActive(true);
            }
        }else if(btn.name.Contains("buy5"))
        {
             if(level>=12 && PlayerPrefs.GetInt("Score")>=prices[3])
            {
                PlayerPrefs.SetInt("CurrentGUN",4);
                PlayerPrefs.SetInt("Unlocked",5);
                updateCash(prices[3]);
                checkLocking();
            }else
            {
                MaxCash.text = "500";
                lessCashPopUp.SetActive(true);
            }
        }
    }
}
