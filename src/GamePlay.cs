/*
 * Reacts to the player's trigger contacts: tagged gates open and close through Animator bools, a
 * land-slide trigger reveals stones, and staying long enough in the LevelEnd trigger completes the
 * level. On completion it swaps panels, prepares ads for two buttons through PlayUI, pauses time,
 * shows an interstitial and stores the next level's unlock flag in PlayerPrefs.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public GameObject LevelCompletePanel, PlayPanel;
    /// <summary>
    /// Counts physics steps spent inside LevelEnd; it is never reset, so time from separate visits
    /// adds up.
    /// </summary>
    private int LevelEndStayCount = 0;
    /// <summary>
    /// Set once completion runs so the panels, ads and unlock happen only once.
    /// </summary>
    private bool IsLevelUnlock;
    private PlayUI PlayUI;
    private void Awake()
    {
        // Expects a PlayUI in the scene; the first one found is used.
        PlayUI = (PlayUI)FindObjectOfType(typeof(PlayUI));
    }
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.CompareTag("Gate"))
        {
            // Clears the GateClose flag that OnTriggerExit sets, so a gate can reopen after
            // closing.
            Other.GetComponent<Animator>().SetBool("GateClose", false);
            Other.GetComponent<Animator>().SetBool("GateOpen", true);
        }
        else if (Other.gameObject.CompareTag("LandSliding"))
        {
            GameObject.Find("LandSlidingThings").transform.Find("Stones").gameObject.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.CompareTag("Gate"))
        {
            // GateOpen stays true here; only the close flag changes.
            Other.GetComponent<Animator>().SetBool("GateClose", true);
        }
    }
    private void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.CompareTag("LevelEnd"))
        {
            // The count is checked before it is incremented, so the 52nd stay call (count 51)
            // completes the level.
            if (LevelEndStayCount > 50 && !IsLevelUnlock)
            {
                PlayPanel.SetActive(false);
                LevelCompletePanel.SetActive(true);
                PlayUI.GetAdForLeftButton();
                PlayUI.GetAdForRightButton();
                Time.timeScale = 0;
                AdsManager.Instance.ShowInterstitial();
                IsLevelUnlock = true;
                UnlockLevels();
                Debug.Log("Fafafa");
            }
            LevelEndStayCount++;
        }
    }
    /// <summary>
    /// Reads the stored Level, 0 if unset, and sets the next level's flag to "T"; for example,
    /// Level 3 sets LevelFourUnL. Values outside 1 to 14 unlock nothing.
    /// </summary>
    public void UnlockLevels()
    {
        if (PlayerPrefs.GetInt("Level")==1)
        {
            PlayerPrefs.SetString("LevelTwoUnL","T");
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetString("LevelThreeUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetString("LevelFourUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetString("LevelFiveUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetString("LevelSixUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetString("LevelSevenUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetString("LevelEightUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetString("LevelNineUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetString("LevelTenUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetString("LevelElevenUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            PlayerPrefs.SetString("LevelTwelveUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            PlayerPrefs.SetString("LevelThirteenUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            PlayerPrefs.SetString("LevelFourteenUnL", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            PlayerPrefs.SetString("LevelFifteenUnL", "T");
        }
    }
}
