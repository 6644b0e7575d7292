/*
 * Runs the gun selection screen: a carousel stepped by next and previous buttons, and purchases
 * that spend the saved Score to unlock one of four guns. Start reads Score, CurrentGUN and
 * CurrentLevel from PlayerPrefs. Update eases this object toward TargetPositions[index] and
 * refreshes the coin label. UnlockGun checks the saved Level and the coins read at Start against
 * each gun's price. It then unlocks the gun and saves it as CurrentGUN, or opens the buy panel,
 * which buyPenalOff closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class gunselectionScript : MonoBehaviour
{
    public GameObject[] locks;
    public GameObject[] unlockImages;

    public Vector3[] TargetPositions;

    int  index;
    public Text coinsText, buyTextForCoins, levelText , maxCoinstext;

    int gunSelection;
    int btnSelection;
    int coins;
    public  GameObject nextWepon,PrevWepon;

    /// <summary>
    /// Prices for guns 1 to 4, in the same order as the locks, unlockImages and playBtn arrays.
    /// </summary>
    int minusScore1 = 80, minusScore2=160, minusScore3 = 240, minusScore4 = 300;

    public GameObject ByGunPenal, mainCemra;
    public Button[] playBtn;

    /// <summary>
    /// Set by the first successful purchase and cleared only in Start, so at most one unlock
    /// happens per run of this screen.
    /// </summary>
    bool slectedGun;
    public GameObject scroller;
    void Start()
    {
        slectedGun = false;
        coinsText.text = PlayerPrefs.GetInt("Score").ToString();
        gunSelection = PlayerPrefs.GetInt("CurrentGUN");
        // Read once; purchases lower the saved Score but not this field, so with 200 coins, buying
        // gun 1 saves 120 while coins stays 200.
        coins = PlayerPrefs.GetInt("Score");
        levelText.text = "Level "+PlayerPrefs.GetInt("CurrentLevel").ToString();
        Debug.Log(""+mainCemra.transform.position);
        PrevWepon.GetComponent<Button>().interactable = false;
    }


    void Update()
    {
        Debug.Log("" +scroller.transform.localPosition.x);
        // Moves a tenth of the remaining distance each frame, so 100 units away becomes 90 after
        // one frame and the motion slows near the target.
        transform.position = Vector3.Lerp(transform.position, TargetPositions[index], 0.1f);

        // Reading the pref each frame shows purchase deductions, which the coins field does not
        // follow.
        coinsText.text = PlayerPrefs.GetInt("Score").ToString(); 
    }


    public void UnlockGun(int gunNum)
    {

        // gunNum picks the branch and the array slot gunNum - 1; values other than 1 to 4 do
        // nothing.
        if (gunNum == 1 && !slectedGun)
        {

            // Gun 1 needs "Level" at least 3. Guns 2, 3 and 4 need 7, 9 and 11.
            if (PlayerPrefs.GetInt("Level") >= 3 && coins >= minusScore1)
            {
                slectedGun = true;
                Debug.Log("Buy Penal is showing...!!!");

                PlayerPrefs.SetInt("CurrentGUN", 1);

                locks[0].SetActive(false);
                unlockImages[0].SetActive(true);
                playBtn[0].gameObject.SetActive(true);

                // With Level 4 and 100 coins, gun 1 unlocks and Score becomes 100 - 80 = 20.
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - minusScore1);

            }
            else if (PlayerPrefs.GetInt("Level") < 3 || coins < minusScore1)
            {
                // This test is the negation of the purchase test, so every failed attempt opens
                // the buy panel showing that gun's price.
                ByGunPenal.SetActive(true);
                

                Debug.Log("Buy Penal is not showing...!!!");
                maxCoinstext.text = minusScore1.ToString();
                buyTextForCoins.text = "Please Get More Coins and  Complete  the previous Level for Unlock Gun";
            }
        }
        else if (gunNum == 2 && !slectedGun)
        {

            if (PlayerPrefs.GetInt("Level") >= 7 && coins >= minusScore2)
            {
                slectedGun = true;
                PlayerPrefs.SetInt("CurrentGUN", 2);
                Debug.Log("gunOneSeleted2");


                locks[1].SetActive(false);
                unlockImages[1].SetActive(true);
                playBtn[1].gameObject.SetActive(true);
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - minusScore2);
            }
            else if (PlayerPrefs.GetInt("Level") < 7 || coins < minusScore2)
            {
                ByGunPenal.SetActive(true);

                Debug.Log("Buy Penal is not showing...!!!");
                maxCoinstext.text = minusScore2.ToString();
                buyTextForCoins.text = "Please Get More Coins for Unlock Guns and On Complete  the previous Level";

            }
        }
        else if (gunNum == 3 && !slectedGun)
        {

            if (PlayerPrefs.GetInt("Level") >= 9 && coins >= minusScore3)
            {
                slectedGun = true;
                PlayerPrefs.SetInt("CurrentGUN", 3);
                Debug.Log("gunOneSeleted3");



                locks[2].SetActive(false);
                unlockImages[2].SetActive(true);
                playBtn[2].gameObject.SetActive(true);
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - minusScore3);
            }
            else if (PlayerPrefs.GetInt("Level") < 9 || coins < minusScore3)
            {
                ByGunPenal.SetActive(true);

                Debug.Log("Buy Penal is not showing...!!!");
                maxCoinstext.text = minusScore3.ToString();
                buyTextForCoins.text = "Please Get More Coins for Unlock Guns and On Complete  the previous Level";

            }
        }
        else if (gunNum == 4 && !slectedGun)
        {

            if (PlayerPrefs.GetInt("Level") >= 11 && coins >= minusScore4)
            {

                slectedGun = true;
                PlayerPrefs.SetInt("CurrentGUN", 4);
                locks[3].SetActive(false);
                unlockImages[3].SetActive(true);
                playBtn[3].gameObject.SetActive(true);
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - minusScore4);
            }
            else if (PlayerPrefs.GetInt("Level") < 11 || coins < minusScore4)
            {
                ByGunPenal.SetActive(true);

                Debug.Log("Buy Penal is not showing...!!!");
                maxCoinstext.text = minusScore4.ToString();
                buyTextForCoins.text = "Please Get More Coins for Unlock Guns and On Complete  the previous Level";

            }
        }
    }


    public void nextWeponClick()
    {
        // index stops at the last slot; with four targets, three clicks reach index 3, and the
        // next button is disabled by a further click made there.
        if (index < TargetPositions.Length - 1)
        {
            index++;
            PrevWepon.GetComponent<Button>().interactable = true;


        }
        else
        {
            nextWepon.GetComponent<Button>().interactable = false;
            PrevWepon.GetComponent<Button>().interactable = true;

        }
    }

    public void PrevClick()
    {
        // At index 0 a further click disables the previous button; each step back re-enables next.
        if (index > 0)
        {
            index--;
            nextWepon.GetComponent<Button>().interactable = true;
        }
        else
        {
            PrevWepon.GetComponent<Button>().interactable = false;


        }
    }

    public void buyPenalOff()
    {
        ByGunPenal.SetActive(false);
    }
}
