/*
 * Runs the main menu scene: it switches between the main, level-select, settings and loading
 * panels, applies saved quality and sound settings, and starts the gameplay scene. The level
 * selector keeps no index of its own. The current level is whichever cargo object is active under
 * one of the truck objects, and OnNextLevelClick, OnPreviousLevelClick and OnLevelSelectPlay read
 * it by probing names with GameObject.Find, which only sees active objects. Each step hides the
 * current cargo, shows the neighbouring one, swaps the truck camera, and updates the texts, the
 * lock image and the Play button from a per-level PlayerPrefs flag. The chosen level and vehicle
 * outlive this scene through the PlayerPrefs keys "Level" and "Vehicle", and a promo sprite picked
 * at random on Awake decides which store page the promo button opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
public class MainMenu : MonoBehaviour 
{
	/// <summary>
	/// Shown by OnLevelSelectPlay during the one-second wait before the gameplay scene loads.
	/// </summary>
	public GameObject LoadingPanel;
	public GameObject MainMenuPanel;
	public GameObject LevelsPanel;
	public GameObject MainMenuCam;
	public GameObject SettingsPanel;
    /// <summary>
    /// Lock overlay in the level selector: shown when the selected level's unlock flag is not "T",
    /// and hidden whenever Play is made interactable.
    /// </summary>
    public GameObject LockImage;
    /// <summary>
    /// One camera object per truck, and the level-select methods switch exactly one of them on.
    /// Several levels share a truck, so Truck3AnimCam, for example, serves levels 3, 6, 10 and 15;
    /// Truck1 serves 1, 5 and 12, Truck4 serves 4, 8 and 13, Truck2 serves 7 and 11, Truck5 serves
    /// 9 and 14, and Truck6 only level 2.
    /// </summary>
    public GameObject Truck1AnimCam;
    public GameObject Truck2AnimCam;
    public GameObject Truck3AnimCam;
    public GameObject Truck4AnimCam;
    public GameObject Truck5AnimCam;
    public GameObject Truck6AnimCam;
    /// <summary>
    /// Hidden on level 15 and shown again when stepping back to 14; PreviousButton is hidden on
    /// level 1 and shown from level 2 on.
    /// </summary>
    public GameObject NextButton;
    public GameObject PreviousButton;
    /// <summary>
    /// Set by OnLevelSelectPlay from the active cargo and saved under "Level"; as a field it keeps
    /// its value between calls while this component lives.
    /// </summary>
    int SelectedLevel;
    public Text LevelDetails;
    public Text LevelNumber;
    /// <summary>
    /// Mixer whose exposed parameters "Music" and "Sfx" the two sliders drive; SetFloat changes
    /// nothing and returns false for a name the mixer does not expose.
    /// </summary>
    public AudioMixer Audio;
    public Slider MusicSlider;
    public Slider SfxSlider;
    /// <summary>
    /// Turned off for locked levels, so a level whose flag is not "T" cannot be started from the
    /// selector.
    /// </summary>
    public Button PlayButton;
    /// <summary>
    /// Fast, Good and Beautiful mark the active quality choice: that button is made
    /// non-interactable and the other two are re-enabled by QualitySetting.
    /// </summary>
    public Button Fast;
    public Button Good;
    public Button Beautiful;
    /// <summary>
    /// Its sprite comes from GameAds[WhichAd], and a click opens the page matching the same index.
    /// </summary>
    public Button GameAdButton;
    /// <summary>
    /// Shared by GetGameAd and OnGameAdButtonClick, so the picture and the link stay paired until
    /// GetGameAd runs again.
    /// </summary>
    int WhichAd;
    public Sprite[] GameAds;

    private void Awake()
	{
        // Time.timeScale is global and carries over scene loads, so this undoes any pause left by
        // gameplay. It also lets the WaitForSeconds in Loading finish, since that wait runs on
        // scaled time and would never end at 0.
        Time.timeScale = 1;
        // When the static flag is set, the menu opens straight on level 1 of the selector instead
        // of the main panel. Clearing it means the next load of this scene shows the main panel
        // again unless the flag is set anew.
        if (PlayUI.IsNextLevelButtonClick==true)
        {
            MainMenuPanel.SetActive(false);
            MainMenuCam.SetActive(false);
            LevelsPanel.SetActive(true);
            // Transform.Find also finds inactive children, which is how a hidden cargo object gets
            // switched on; GameObject.Find("Truck1") itself only works while Truck1 is active.
            GameObject.Find("Truck1").transform.Find("WoodBarrels").gameObject.SetActive(true);
            LevelDetails.text = "Drive the truck and deliver wood barrels";          
            Truck1AnimCam.SetActive(true);
            PlayUI.IsNextLevelButtonClick = false;
            PlayButton.interactable = true;
        }
        
       // Each of these reads PlayerPrefs, so the menu reflects what an earlier session saved.
       SetQuality();
       SetSfx();
       GetGameAd();
    }
    /// <summary>
    /// Restores the saved quality choice: stored values 0, 1 and 2 map to entries 0, 2 and 4 of the
    /// project's quality list, and the matching button is disabled. A stored value outside 0..2
    /// changes nothing.
    /// </summary>
    void SetQuality()
    {
        if (PlayerPrefs.HasKey("QualitySetting"))
        {
            if (PlayerPrefs.GetInt("QualitySetting")==0)
            {
                Fast.interactable = false;
                // SetQualityLevel's second parameter defaults to true, so expensive changes such
                // as anti-aliasing apply at once.
                QualitySettings.SetQualityLevel(0);
            }
            if (PlayerPrefs.GetInt("QualitySetting") == 1)
            {
                Good.interactable = false;
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("QualitySetting", 1);
            }
            if (PlayerPrefs.GetInt("QualitySetting") == 2)
            {
                Beautiful.interactable = false;
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("QualitySetting", 2);
            }
        }
        else
        {
            // No saved choice: entry 2, the same one Good selects, is applied. Nothing is saved
            // and no button is disabled, so the key stays absent until a quality button is
            // pressed.
            QualitySettings.SetQualityLevel(2);
        }
        
    }
    /// <summary>
    /// Takes 0, 1 or 2 and uses the same mapping as SetQuality, so 1 gives entry 2 and 2 gives
    /// entry 4. It disables only the chosen button, re-enables the other two and saves the choice
    /// so the next Awake restores it. Any other value does nothing.
    /// </summary>
    public void QualitySetting(int quality)
    {
        if (quality==0)
        {
            QualitySettings.SetQualityLevel(0);
            Fast.interactable = false;
            Good.interactable = true;
            Beautiful.interactable = true;
            PlayerPrefs.SetInt("QualitySetting", 0);

        }
        if (quality == 1)
        {
            QualitySettings.SetQualityLevel(2);
            Fast.interactable = true;
            Beautiful.interactable = true;
            Good.interactable = false;
            PlayerPrefs.SetInt("QualitySetting",1);
        }
        if (quality == 2)
        {
            QualitySettings.SetQualityLevel(4);
            Fast.interactable = true;
            Good.interactable = true;
            Beautiful.interactable = false;
            PlayerPrefs.SetInt("QualitySetting", 2);
        }
    }
    /// <summary>
    /// Opens the selector on level 1: it shows the first truck's barrels and camera, enables Play
    /// without an unlock check because level 1 needs none, and leaves only the Next arrow visible.
    /// Every later level is reached from this state through OnNextLevelClick.
    /// </summary>
    public void OnPlayClick()
	{
		MainMenuPanel.SetActive(false);
        LevelsPanel.SetActive(true);
        MainMenuCam.SetActive(false);
        // Showing level 1's cargo is what makes GameObject.Find("WoodBarrels") match in the
        // navigation methods.
        GameObject.Find("Truck1").transform.Find("WoodBarrels").gameObject.SetActive(true);
        LevelDetails.text = "Drive the truck and deliver wood barrels";
        LevelNumber.text = "1";
        Truck1AnimCam.SetActive(true);
        PlayButton.interactable = true;
        NextButton.SetActive(true);
        PreviousButton.SetActive(false);
        LockImage.SetActive(false);
    }
    /// <summary>
    /// b picks the panel to leave: 1 closes the level selector and 2 closes settings, both
    /// returning to the main panel. Any other value does nothing.
    /// </summary>
    public void OnBackClick(int b)
	{
        if (b == 1)
        {
            LevelsPanel.SetActive(false);
            // Expects an active object named "AnimCam" and an active object tagged "Barrel".
            // Either lookup returns null when none is active, the chained SetActive then throws,
            // and the main panel is never shown again.
            GameObject.Find("AnimCam").SetActive(false);
            GameObject.FindGameObjectWithTag("Barrel").gameObject.SetActive(false);
            // The main camera and panel come back only after the selector's camera and cargo are
            // hidden.
            MainMenuCam.SetActive(true);
            MainMenuPanel.SetActive(true);
        }
        if (b == 2)
        {
            
                SettingsPanel.SetActive(false);
                MainMenuPanel.SetActive(true);
           
        }
    }
	/// <summary>
	/// Advances one level by finding which cargo is active, checking level 1 through 14 in order.
	/// The first match is hidden, and the next level's cargo, camera and texts are shown. Each
	/// branch turns the current cargo off before turning the next one on, and the chain is else-if,
	/// so one click moves exactly one level. On level 15 (Woods2) no branch matches and nothing
	/// changes.
	/// </summary>
	public void OnNextLevelClick()
	{
        if (GameObject.Find("WoodBarrels"))
        {
            GameObject.Find("WoodBarrels").SetActive(false);
            GameObject.Find("Truck6").transform.Find("Boxes").gameObject.SetActive(true);
            Truck1AnimCam.SetActive(false);
            Truck6AnimCam.SetActive(true);
            // Leaving level 1 makes Previous available; it stays visible until
            // OnPreviousLevelClick returns to level 1.
            PreviousButton.SetActive(true);
            LevelDetails.text = "Drive the Jeep to Deliver wood crates";
            LevelNumber.text = "2";
            // A missing key never equals "T", so a level counts as unlocked only when its flag
            // holds exactly "T"; otherwise LockImage is shown and Play is disabled.
            if (PlayerPrefs.GetString("LevelTwoUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Boxes"))
        {
            GameObject.Find("Boxes").SetActive(false);
            // Truck3 comes back at levels 6, 10 and 15 with other cargo children, so the cargo
            // name, not the truck, identifies the level.
            GameObject.Find("Truck3").transform.Find("Woods").gameObject.SetActive(true);
            Truck6AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            LevelDetails.text = "Get yourself ready to drive the truck trailer";
            LevelNumber.text = "3";
            if (PlayerPrefs.GetString("LevelThreeUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Woods"))
        {
            GameObject.Find("Woods").SetActive(false);
            GameObject.Find("Truck4").transform.Find("Stones").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck4AnimCam.SetActive(true);
            LevelDetails.text = "Deliver the big stones by driving dump truck";
            LevelNumber.text = "4";
            if (PlayerPrefs.GetString("LevelFourUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Stones"))
        {
            GameObject.Find("Stones").SetActive(false);
            // Level 5 reuses Truck1 with a second barrel set, "Barrels2", which an exact-name
            // lookup keeps apart from level 1's "WoodBarrels".
            GameObject.Find("Truck1").transform.Find("Barrels2").gameObject.SetActive(true);
            Truck4AnimCam.SetActive(false);
            Truck1AnimCam.SetActive(true);
            LevelDetails.text = "Deliver the cargo at its destination carefully";
            LevelNumber.text = "5";
            if (PlayerPrefs.GetString("LevelFiveUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Barrels2"))
        {
            GameObject.Find("Barrels2").SetActive(false);
            GameObject.Find("Truck3").transform.Find("Pipes").gameObject.SetActive(true);
            Truck1AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            LevelDetails.text = "   Big pipes are not easy to handle, Drive with care";
            LevelNumber.text = "6";
            if (PlayerPrefs.GetString("LevelSixUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Pipes"))
        {
            GameObject.Find("Pipes").SetActive(false);
            // This child is spelled "WoodBarrells" with a double l, and the later checks must use
            // that exact spelling to tell level 7 from level 1.
            GameObject.Find("Truck2").transform.Find("WoodBarrells").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck2AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and Deliver the wood barrels";
            LevelNumber.text = "7";
            if (PlayerPrefs.GetString("LevelSevenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("WoodBarrells"))
        {
            GameObject.Find("WoodBarrells").SetActive(false);
            GameObject.Find("Truck4").transform.Find("Hedras").gameObject.SetActive(true);
            Truck2AnimCam.SetActive(false);
            Truck4AnimCam.SetActive(true);
            LevelDetails.text = "Drive the dump truck and Deliver the barriers";
            LevelNumber.text = "8";
            if (PlayerPrefs.GetString("LevelEightUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Hedras"))
        {
            GameObject.Find("Hedras").SetActive(false);
            GameObject.Find("Truck5").transform.Find("PipesJoints").gameObject.SetActive(true);
            Truck4AnimCam.SetActive(false);
            Truck5AnimCam.SetActive(true);
            LevelDetails.text = "        Are you ready to drive this on dangerous roads ?";
            LevelNumber.text = "9";
            if (PlayerPrefs.GetString("LevelNineUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("PipesJoints"))
        {
            GameObject.Find("PipesJoints").SetActive(false);
            GameObject.Find("Truck3").transform.Find("PipesCasings").gameObject.SetActive(true);
            Truck5AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and Deliver the pipes casings";
            LevelNumber.text = "10";
            if (PlayerPrefs.GetString("LevelTenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("PipesCasings"))
        {
            GameObject.Find("PipesCasings").SetActive(false);
            // "Barrels" (level 11) is matched by exact name, so it is not confused with "Barrels2"
            // or "WoodBarrels".
            GameObject.Find("Truck2").transform.Find("Barrels").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck2AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and Deliver the Oil barrels";
            LevelNumber.text = "11";
            if (PlayerPrefs.GetString("LevelElevenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Barrels"))
        {
            GameObject.Find("Barrels").SetActive(false);
            GameObject.Find("Truck1").transform.Find("WoodBarrels2").gameObject.SetActive(true);
            Truck2AnimCam.SetActive(false);
            Truck1AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck to Deliver wood barrels";
            LevelNumber.text = "12";
            if (PlayerPrefs.GetString("LevelTwelveUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("WoodBarrels2"))
        {
            GameObject.Find("WoodBarrels2").SetActive(false);
            GameObject.Find("Truck4").transform.Find("Stones2").gameObject.SetActive(true);
            Truck1AnimCam.SetActive(false);
            Truck4AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck to deliver big stones";
            LevelNumber.text = "13";
            if (PlayerPrefs.GetString("LevelThirteenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Stones2"))
        {
            GameObject.Find("Stones2").SetActive(false);
            GameObject.Find("Truck5").transform.Find("PipesBends").gameObject.SetActive(true);
            Truck4AnimCam.SetActive(false);
            Truck5AnimCam.SetActive(true);
            LevelDetails.text = "Drive this big truck to Deliver cargo";
            LevelNumber.text = "14";
            if (PlayerPrefs.GetString("LevelFourteenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("PipesBends"))
        {
            GameObject.Find("PipesBends").SetActive(false);
            GameObject.Find("Truck3").transform.Find("Woods2").gameObject.SetActive(true);
            Truck5AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            // Level 15 is the last one, so Next is hidden here; OnPreviousLevelClick shows it
            // again when leaving level 15.
            NextButton.SetActive(false);
            LevelDetails.text = "Drive the truck trailer to Deliver wood logs";
            LevelNumber.text = "15";
            if (PlayerPrefs.GetString("LevelFifteenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Mirrors OnNextLevelClick: it probes cargo names from level 15 down to level 2, switches to
    /// the level below, and applies the same per-level unlock check. On level 1 no branch matches
    /// and nothing changes, and the Previous button is hidden there.
    /// </summary>
    public void OnPreviousLevelClick()
    {
        if (GameObject.Find("Woods2"))
        {
            GameObject.Find("Woods2").SetActive(false);
            GameObject.Find("Truck5").transform.Find("PipesBends").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck5AnimCam.SetActive(true);
            LevelDetails.text = "Drive this big truck to Deliver cargo";
            LevelNumber.text = "14";
            // Brings back Next, which was hidden when level 15 was entered.
            NextButton.SetActive(true);
            if (PlayerPrefs.GetString("LevelFourteenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("PipesBends"))
        {
            GameObject.Find("PipesBends").SetActive(false);
            GameObject.Find("Truck4").transform.Find("Stones2").gameObject.SetActive(true);
            Truck5AnimCam.SetActive(false);
            Truck4AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck to deliver big stones";
            LevelNumber.text = "13";
            if (PlayerPrefs.GetString("LevelThirteenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Stones2"))
        {
            GameObject.Find("Stones2").SetActive(false);
            GameObject.Find("Truck1").transform.Find("WoodBarrels2").gameObject.SetActive(true);
            Truck4AnimCam.SetActive(false);
            Truck1AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck to Deliver wood barrels";
            LevelNumber.text = "12";
            if (PlayerPrefs.GetString("LevelTwelveUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("WoodBarrels2"))
        {
            GameObject.Find("WoodBarrels2").SetActive(false);
            GameObject.Find("Truck2").transform.Find("Barrels").gameObject.SetActive(true);
            Truck1AnimCam.SetActive(false);
            Truck2AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and Deliver the Oil barrels";
            LevelNumber.text = "11";
            if (PlayerPrefs.GetString("LevelElevenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Barrels"))
        {
            GameObject.Find("Barrels").SetActive(false);
            GameObject.Find("Truck3").transform.Find("PipesCasings").gameObject.SetActive(true);
            Truck2AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and Deliver the pipes casings";
            LevelNumber.text = "10";
            if (PlayerPrefs.GetString("LevelTenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("PipesCasings"))
        {
            GameObject.Find("PipesCasings").SetActive(false);
            GameObject.Find("Truck5").transform.Find("PipesJoints").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck5AnimCam.SetActive(true);
            LevelDetails.text = "        Are you ready to drive this on dangerous roads ?";
            LevelNumber.text = "9";
            if (PlayerPrefs.GetString("LevelNineUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("PipesJoints"))
        {
            GameObject.Find("PipesJoints").SetActive(false);
            GameObject.Find("Truck4").transform.Find("Hedras").gameObject.SetActive(true);
            Truck5AnimCam.SetActive(false);
            Truck4AnimCam.SetActive(true);
            LevelDetails.text = "Drive the dump truck and Deliver the barriers";
            LevelNumber.text = "8";
            if (PlayerPrefs.GetString("LevelEightUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Hedras"))
        {
            GameObject.Find("Hedras").SetActive(false);
            GameObject.Find("Truck2").transform.Find("WoodBarrells").gameObject.SetActive(true);
            Truck4AnimCam.SetActive(false);
            Truck2AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and Deliver the wood barrels";
            LevelNumber.text = "7";
            if (PlayerPrefs.GetString("LevelSevenUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("WoodBarrells"))
        {
            GameObject.Find("WoodBarrells").SetActive(false);
            GameObject.Find("Truck3").transform.Find("Pipes").gameObject.SetActive(true);
            Truck2AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            LevelDetails.text = "   Big pipes are not easy to handle, Drive with care";
            LevelNumber.text = "6";
            if (PlayerPrefs.GetString("LevelSixUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Pipes"))
        {
            GameObject.Find("Pipes").SetActive(false);
            GameObject.Find("Truck1").transform.Find("Barrels2").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck1AnimCam.SetActive(true);
            LevelDetails.text = "Deliver the cargo at its destination carefully";
            LevelNumber.text = "5";
            if (PlayerPrefs.GetString("LevelFiveUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Barrels2"))
        {
            GameObject.Find("Barrels2").SetActive(false);
            GameObject.Find("Truck4").transform.Find("Stones").gameObject.SetActive(true);
            Truck1AnimCam.SetActive(false);
            Truck4AnimCam.SetActive(true);
            LevelDetails.text = "Deliver the big stones by driving dump truck";
            LevelNumber.text = "4";
            if (PlayerPrefs.GetString("LevelFourUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Stones"))
        {
            GameObject.Find("Stones").SetActive(false);
            GameObject.Find("Truck3").transform.Find("Woods").gameObject.SetActive(true);
            Truck4AnimCam.SetActive(false);
            Truck3AnimCam.SetActive(true);
            LevelDetails.text = "Get yourself ready to drive the truck trailer";
            LevelNumber.text = "3";
            if (PlayerPrefs.GetString("LevelThreeUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Woods"))
        {
            GameObject.Find("Woods").SetActive(false);
            GameObject.Find("Truck6").transform.Find("Boxes").gameObject.SetActive(true);
            Truck3AnimCam.SetActive(false);
            Truck6AnimCam.SetActive(true);
            LevelDetails.text = "Drive the Jeep to Deliver wood crates";
            LevelNumber.text = "2";
            if (PlayerPrefs.GetString("LevelTwoUnL").Equals("T"))
            {
                PlayButton.interactable = true;
                LockImage.SetActive(false);
            }
            else
            {
                PlayButton.interactable = false;
                LockImage.SetActive(true);
            }
        }
        else if (GameObject.Find("Boxes"))
        {
            GameObject.Find("Boxes").SetActive(false);
            GameObject.Find("Truck1").transform.Find("WoodBarrels").gameObject.SetActive(true);
            Truck6AnimCam.SetActive(false);
            Truck1AnimCam.SetActive(true);
            LevelDetails.text = "Drive the truck and deliver wood barrels";
            LevelNumber.text = "1";          
            // Back at level 1: Previous is hidden, and Play is enabled with the lock cleared
            // without reading any flag.
            PreviousButton.SetActive(false);
            PlayButton.interactable = true;
            LockImage.SetActive(false);
        }
    }
	public void OnExitClick()
	{
		// Application.Quit does nothing in the editor, so there this log line is the only sign
		// that the handler ran.
		Debug.Log("Exit");
		Application.Quit();
	}
	public void TruckSelection(int v)
	{
		// Saves the chosen vehicle index under "Vehicle" and loads "GamePlay" at once, without the
		// loading panel or the delay used by OnLevelSelectPlay.
		PlayerPrefs.SetInt("Vehicle", v);
		Application.LoadLevel("GamePlay");
	}
    public void OnMusicValueChange()
	{
        // The slider value goes straight to the mixer's "Music" parameter. Unlike Sfx it is not
        // saved, so nothing restores it on the next Awake.
        Audio.SetFloat("Music", MusicSlider.value);
	}

    /// <summary>
    /// The slider value is passed to the "Sfx" exposed parameter of the mixer. It is stored as an
    /// integer: Convert.ToInt32 rounds to the nearest value and ties go to the even number, so
    /// -12.7 is saved as -13 and -12.5 as -12.
    /// </summary>
    public void OnSfxValueChange()
    {
        Audio.SetFloat("Sfx", SfxSlider.value);
        // SetSfx reads this key back into the slider on the next Awake.
        PlayerPrefs.SetInt("Sfx", System.Convert.ToInt32(SfxSlider.value));
    }

    public void OnSettingsClick()
	{
		// OnBackClick(2) undoes this swap.
		SettingsPanel.SetActive(true);
		MainMenuPanel.SetActive(false);
	}
    /// <summary>
    /// Saves the selected level, shows LoadingPanel, and hands the scene change to the Loading
    /// coroutine.
    /// </summary>
    public void OnLevelSelectPlay()
    {
        

        // The level number comes from the active cargo object, not from LevelNumber.text. The
        // checks run in the same order as OnNextLevelClick. If no cargo object is active,
        // SelectedLevel keeps the value it had on an earlier call, or 0 on the first call, and
        // that value is saved anyway.
        if (GameObject.Find("WoodBarrels"))
        {
            SelectedLevel = 1;
        }
        else if (GameObject.Find("Boxes"))
        {
            SelectedLevel = 2;
        }
        else if (GameObject.Find("Woods"))
        {
            SelectedLevel = 3;
        }
        else if (GameObject.Find("Stones"))
        {
            SelectedLevel = 4;
        }
        else if (GameObject.Find("Barrels2"))
        {
            SelectedLevel = 5;
        }
        else if (GameObject.Find("Pipes"))
        {
            SelectedLevel = 6;
        }
        else if (GameObject.Find("WoodBarrells"))
        {
            SelectedLevel = 7;
        }
        else if (GameObject.Find("Hedras"))
        {
            SelectedLevel = 8;
        }
        else if (GameObject.Find("PipesJoints"))
        {
            SelectedLevel = 9;
        }
        else if (GameObject.Find("PipesCasings"))
        {
            SelectedLevel = 10;
        }
        else if (GameObject.Find("Barrels"))
        {
            SelectedLevel = 11;
        }
        else if (GameObject.Find("WoodBarrels2"))
        {
            SelectedLevel = 12;
        }
        else if (GameObject.Find("Stones2"))
        {
            SelectedLevel = 13;
        }
        else if (GameObject.Find("PipesBends"))
        {
            SelectedLevel = 14;
        }
        else if (GameObject.Find("Woods2"))
        {
            SelectedLevel = 15;
        }
        // Saved before the scene change so it outlives this scene; with Stones2 active, for
        // example, the stored value is 13.
        PlayerPrefs.SetInt("Level", SelectedLevel);
        LoadingPanel.SetActive(true);
        // Starting a coroutine by string looks the method up by name, so renaming Loading without
        // updating this string stops the scene from loading.
        StartCoroutine("Loading");
    }
    /// <summary>
    /// This handler and the two below it only pass a fixed address to Application.OpenURL; what
    /// opens depends on how the platform handles that address.
    /// </summary>
    public void OnOffRoadAdClick()
    {
        Application.OpenURL("market://details?id=com.example.offroad.driving.simulator");
    }
    public void OnCargo2AdClick()
    {
        Application.OpenURL("market://details?id=com.example.cargo.truck.simulator2");
    }
    public void RoosterGamesLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    IEnumerator Loading()
    {
        // One second of scaled time, which is why Awake resets timeScale; after the wait, this
        // scene is replaced by "GamePlay".
        yield return new WaitForSeconds(1);
        Application.LoadLevel("GamePlay");
    }
    public void RateUs()
    {
        // Same pattern as the promo handlers: a fixed store address passed to Application.OpenURL.
        Application.OpenURL("market://details?id=com.example.offroad.transport.legends");
    }
    void SetSfx()
    {
        // A missing key reads as 0. Only the slider is set here, and the mixer's "Sfx" parameter
        // follows only if the slider's change event calls OnSfxValueChange and the value actually
        // changes.
        SfxSlider.value = PlayerPrefs.GetInt("Sfx");
    }
    /// <summary>
    /// Runs once per Awake, so the promo picture can change each time the menu scene loads.
    /// </summary>
    public void GetGameAd()
    {
        // Random.Range with int arguments excludes the upper bound, so WhichAd falls in 0..10,
        // one for each branch of OnGameAdButtonClick. GameAds must hold at least 11 sprites or the
        // indexing below throws.
        WhichAd = Random.Range(0, 11);
        GameAdButton.image.sprite = GameAds[WhichAd];
    }
    public void OnGameAdButtonClick()
    {
        // Indices 0 to 10 each have their own branch matching the sprite GetGameAd chose. WhichAd
        // does not change inside this method, so exactly one of these independent ifs opens a
        // page.
        if (WhichAd==0)
        {
           Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargo.truck.simulator2");
        }
        if (WhichAd == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.logging.truck.legends");
        }
        if (WhichAd == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tough.driving.simulator");
        }
        if (WhichAd == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.desert.racing");
        }
        if (WhichAd == 4)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trolley.simulator");
        }
        if (WhichAd == 5)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truck.driver");
        }
        if (WhichAd == 6)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.xtreme.challenges");
        }
        if (WhichAd == 7)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tractor.trolley.simulator");
        }
        if (WhichAd == 8)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jetski.driving.simulator");
        }
        if (WhichAd ==9)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bus.hill.climb");
        }
        if (WhichAd == 10)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.highway.racing");
        }
    }
    public void PrivacyButtonClick()
    {
        // Opens the privacy policy page through the platform's URL handler.
        Application.OpenURL("https://privacy.example/policy");
    }
}
