/*
 * Weapon shop screen. Start shows the saved level and cash, then unhides the guns already owned.
 * Update slides this object toward the chosen TargetPositions entry and refreshes the cash label
 * from "Score". buyWeapon picks a gun from the pressed button's name and checks the level and
 * price rule. On success it records the gun as current, raises "Unlocked", deducts the price and
 * reapplies the locks. A watched video adds 500 to Score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GunsSelect : MonoBehaviour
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
    public GameObject moreCashPopUp;

    public int cash;
    public Text cashText;
    public Text maxCash;
    public Text levelNumberText;
    public Vector3[] TargetPositions;
    private int index;
    public GameObject scroller;
    private GameObject ads;
    void Start()
    {
        levelNumberText.text = string.Empty + PlayerPrefs.GetInt("CurrentLevel");
        cashText.text = string.Empty  + PlayerPrefs.GetInt("Score");
        level = PlayerPrefs.GetInt("Level");
        checkLocking();
    }
    /// <summary>
    /// "Unlocked" counts owned guns from the start of the arrays; for each one the lock and buy
    /// button hide and the tick shows. It only unhides, never locks again, and the three arrays
    /// need at least that many elements.
    /// </summary>
    void checkLocking()
    {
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
        if(!ads)
        {
            ads = GameObject.Find("Ads");
        }
        // Each frame closes 10% of the remaining gap, so the motion eases out and its speed
        // depends on frame rate.
        transform.position = Vector3.Lerp(transform.position,TargetPositions[index],0.1f);
        cashText.text = string.Empty + PlayerPrefs.GetInt("Score");
    }

    public void nextWeponClick()
    {
        // Keeps index inside TargetPositions; PrevClick below does the same at zero.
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
    public void skip()
    {
        moreCashPopUp.SetActive(false);
    }
    public void plus()
    {
        moreCashPopUp.SetActive(true);
    }
    public void watchVideo()
    {
        ads.SendMessage("ShowVideoAd");
    }
     public  void videoWatched() 
    {
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+500);
        moreCashPopUp.SetActive(false);
    }

   void updateCash(int gunPrice)
    {
            // No lower bound here; buyWeapon checks Score against the price before calling this.
            PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")-gunPrice);
                cashText.text = string.Empty + PlayerPrefs.GetInt("Score");
    }

    /// <summary>
    /// Checks run in the order buy2, buy3, buy4, buy5 using Contains, so the first substring found
    /// wins. Required levels are 3, 6, 9 and 12. Unlocked is set to the button's number: buying
    /// "buy4" sets Unlocked 4 and unhides the first four guns. CurrentGUN is that number minus one.
    /// If either the level or the cash check fails, the same popup opens with a fixed text.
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
                Debug.Log(PlayerPrefs.GetInt("Unlocked"));
            }else
            {
                maxCash.text = "100";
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
                maxCash.text = "200";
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
                maxCash.text = "300";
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
                maxCash.text = "400";
                lessCashPopUp.SetActive(true);
            }
        }
    }
}
