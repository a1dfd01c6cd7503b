/*
 * Sets up one truck level of the game and runs its in-game screen. On Awake it resets the time
 * scale and reads the stored "Level" preference. From it, it activates one truck and its camera,
 * optionally moves the truck to a start marker, spawns the level prefab, enables two gate
 * colliders, shows the cargo and sets the time limit. It then picks a random weather look and
 * applies the stored quality choice. The countdown, pause and fail panels all work through
 * Time.timeScale. Button handlers reload or switch scenes, advance the stored level, toggle the
 * steering icon, and open links chosen by random sprite indices.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using System.Collections;

public class PlayUI : MonoBehaviour
{
	private GameObject Player;
	private GameObject allaudiosource;
	public AudioMixerGroup audiomixer;

	public Material RainSky;
	public Material SunnySky;
	public Material SnowSky;
	/// <summary>
	/// Chosen once per scene load by SetWeather: 0 is sunny grass, 1 is snow, 2 is rain.
	/// </summary>
	private int weatherType;

	public GameObject PlayPanel;
	public GameObject PausePanel;

	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Truck5;
	public GameObject Truck6;

	public GameObject TruckCam1;
	public GameObject TruckCam2;
	public GameObject TruckCam3;
	public GameObject TruckCam4;
	public GameObject TruckCam5;
	public GameObject TruckCam6;

	public GameObject LevelFailPanel;
	public Light DirLight;
	private int CurrentLevel;
	public Text TimeLeft;
	/// <summary>
	/// Seconds left; set by the level branch in SetLevel, then counted down once per scaled second
	/// by TimeStart and shown in TimeLeft.
	/// </summary>
	private int time;
	/// <summary>
	/// Start markers read by PlaceTruck; the level branches use indices 0 to 2, so the array needs
	/// at least three entries.
	/// </summary>
	public GameObject[] TruckStartPosition;

	public Terrain trn;
	public Texture2D[] SnowTextures;
	public Texture2D[] GrassTextures;
	public GameObject BridgeAndWater;

	public Image ArrowSteer;
	public Sprite Arrow;
	public Sprite Steer;
	/// <summary>
	/// Starts false, so the first toggle shows the Arrow sprite.
	/// </summary>
	private bool IsSteerOn;

	/// <summary>
	/// Static, so the values outlive the scene change; each is set just before its handler loads
	/// another scene.
	/// </summary>
	public static bool IsHomeClick;
	public static bool IsNextLevelButtonClick = false;

	public Sprite[] GameAdOnLeft;
	public Sprite[] GameAdOnRight;
	public Button GameAdOnRightOnLevelCompletePanel;
	public Button GameAdOnRightOnLevelFailPanel;
	public Button GameAdOnRightOnPausePanel;
	public Button GameAdOnLeftOnLevelCompletePanel;
	public Button GameAdOnLeftOnLevelFailPanel;
	public Button GameAdOnLeftOnPausePanel;
	/// <summary>
	/// Indices from 0 to 4 picked by GetAdForRightButton and GetAdForLeftButton. The same sprite is
	/// shown on all three panels, and the click handlers open the link for the same index. An index
	/// never picked stays 0.
	/// </summary>
	private int RightAd;
	private int LeftAd;

	void Awake()
	{
		// Time.timeScale is global and is not reset by a scene load, so a pause or fail in the
		// previous scene would otherwise leave this one frozen.
		Time.timeScale = 1f;
		SetLevel();
		// Runs after SetLevel. Tag lookup finds only active objects, so the object tagged "Player"
		// must be active by the time SetWeather searches for it.
		SetWeather();
		SetQuality();
	}

	void PlaceTruck(GameObject truck, int startIndex)
	{
		// Copies both position and rotation from the marker. Levels that skip this call leave the
		// truck where it sits in the scene.
		truck.transform.position = TruckStartPosition[startIndex].transform.position;
		truck.transform.rotation = TruckStartPosition[startIndex].transform.rotation;
	}

	void OpenGates(string firstGate, string secondGate)
	{
		// GameObject.Find skips inactive objects and throws on a missing name here, because
		// GetComponent is called on the result.
		GameObject.Find(firstGate).GetComponent<BoxCollider>().enabled = true;
		GameObject.Find(secondGate).GetComponent<BoxCollider>().enabled = true;
	}

	void ShowCargo(string holder, string cargo)
	{
		// transform.Find looks below the holder, so the cargo may start inactive. The holder
		// itself must be active, which is why each branch activates its truck first.
		GameObject.Find(holder).transform.Find(cargo).gameObject.SetActive(true);
	}

	void SetLevel()
	{
		// GetInt returns 0 when the key is missing. Then no branch matches, no truck or prefab is
		// set up, and time stays 0.
		int level = PlayerPrefs.GetInt("Level");

		if(level == 1)
		{
			Truck1.SetActive(true);
			TruckCam1.SetActive(true);
			Instantiate(Resources.Load("Level1"));
			OpenGates("Gate1", "Gate2");
			ShowCargo("Body", "Barrels");
			// For example, level 1 starts at 120. After 120 one-second ticks, TimeLeft shows 0 and
			// the fail panel opens.
			time = 120;
		}
		else if(level == 2)
		{
			PlaceTruck(Truck6, 0);
			Truck6.SetActive(true);
			TruckCam6.SetActive(true);
			Instantiate(Resources.Load("Level2"));
			OpenGates("Gate2", "Gate3");
			ShowCargo("Body", "Boxes");
			time = 150;
		}
		else if(level == 3)
		{
			PlaceTruck(Truck3, 1);
			Truck3.SetActive(true);
			TruckCam3.SetActive(true);
			Instantiate(Resources.Load("Level3"));
			OpenGates("Gate3", "Gate4");
			ShowCargo("Trailer", "Woods");
			time = 130;
		}
		else if(level == 4)
		{
			PlaceTruck(Truck4, 2);
			Truck4.SetActive(true);
			TruckCam4.SetActive(true);
			Instantiate(Resources.Load("Level4"));
			OpenGates("Gate4", "Gate1");
			ShowCargo("Body", "Stones");
			time = 100;
		}
		else if(level == 5)
		{
			PlaceTruck(Truck1, 1);
			Truck1.SetActive(true);
			TruckCam1.SetActive(true);
			Instantiate(Resources.Load("Level5"));
			BridgeAndWater.SetActive(true);
			OpenGates("Gate2", "Gate3");
			ShowCargo("Body", "Barrels2");
			time = 130;
		}
		else if(level == 6)
		{
			PlaceTruck(Truck3, 2);
			Truck3.SetActive(true);
			TruckCam3.SetActive(true);
			Instantiate(Resources.Load("Level6"));
			OpenGates("Gate3", "Gate4");
			ShowCargo("Trailer", "Pipes");
			time = 120;
		}
		else if(level == 7)
		{
			PlaceTruck(Truck2, 0);
			Truck2.SetActive(true);
			TruckCam2.SetActive(true);
			Instantiate(Resources.Load("Level7"));
			OpenGates("Gate2", "Gate1");
			ShowCargo("BodyBack", "WoodBarrels");
			time = 100;
		}
		else if(level == 8)
		{
			PlaceTruck(Truck4, 2);
			Truck4.SetActive(true);
			TruckCam4.SetActive(true);
			Instantiate(Resources.Load("Level8"));
			OpenGates("Gate4", "Gate1");
			ShowCargo("Body", "Hedras");
			time = 90;
		}
		else if(level == 9)
		{
			Truck5.SetActive(true);
			TruckCam5.SetActive(true);
			// Level 9 reuses the Level1 prefab and keeps Truck5 at its scene position.
			Instantiate(Resources.Load("Level1"));
			OpenGates("Gate2", "Gate1");
			ShowCargo("Body", "PipesJoints");
			time = 120;
		}
		else if(level == 10)
		{
			Truck3.SetActive(true);
			TruckCam3.SetActive(true);
			Instantiate(Resources.Load("Level10"));
			OpenGates("Gate3", "Gate1");
			ShowCargo("Trailer", "PipesCasings");
			time = 190;
		}
		else if(level == 11)
		{
			PlaceTruck(Truck2, 1);
			Truck2.SetActive(true);
			TruckCam2.SetActive(true);
			Instantiate(Resources.Load("Level5"));
			BridgeAndWater.SetActive(true);
			OpenGates("Gate2", "Gate3");
			ShowCargo("BodyBack", "Barrels");
			time = 140;
		}
		else if(level == 12)
		{
			Truck1.SetActive(true);
			TruckCam1.SetActive(true);
			Instantiate(Resources.Load("Level10"));
			OpenGates("Gate1", "Gate3");
			ShowCargo("Body", "Barrels");
			time = 210;
		}
		else if(level == 13)
		{
			PlaceTruck(Truck4, 2);
			Truck4.SetActive(true);
			TruckCam4.SetActive(true);
			Instantiate(Resources.Load("Level11"));
			BridgeAndWater.SetActive(true);
			OpenGates("Gate4", "Gate2");
			ShowCargo("Body", "Stones");
			time = 210;
		}
		else if(level == 14)
		{
			PlaceTruck(Truck5, 2);
			Truck5.SetActive(true);
			TruckCam5.SetActive(true);
			Instantiate(Resources.Load("Level8"));
			OpenGates("Gate4", "Gate1");
			ShowCargo("Body", "PipesBends");
			time = 80;
		}
		else if(level == 15)
		{
			Truck3.SetActive(true);
			TruckCam3.SetActive(true);
			Instantiate(Resources.Load("Level10"));
			OpenGates("Gate1", "Gate3");
			ShowCargo("Trailer", "Woods");
			time = 210;
		}

		// Both coroutines start once per scene load, after the level branch has activated the
		// truck.
		StartCoroutine("TimeStart");
		StartCoroutine("StartSfx");
	}

	IEnumerator StartSfx()
	{
		// Lets the objects activated and instantiated in Awake finish setting up before the player
		// is searched for.
		yield return new WaitForSeconds(0.1f);
		Player = GameObject.FindGameObjectWithTag("Player");
		allaudiosource = Player.transform.Find("All Audio Sources").gameObject;
		AudioSource[] audiosource = allaudiosource.GetComponentsInChildren<AudioSource>();
		foreach(AudioSource source in audiosource)
		{
			Debug.Log(source.name);
			// Routes every audio source under "All Audio Sources", including inactive ones,
			// through the assigned mixer group.
			source.outputAudioMixerGroup = audiomixer;
		}
	}

	void SetQuality()
	{
		// Maps the stored menu choice 0, 1, 2 to quality levels 0, 2, 4. Any other value leaves
		// the current quality unchanged.
		int quality = PlayerPrefs.GetInt("QualitySetting");
		if(quality == 0)
		{
			QualitySettings.SetQualityLevel(0);
		}
		else if(quality == 1)
		{
			QualitySettings.SetQualityLevel(2);
		}
		else if(quality == 2)
		{
			QualitySettings.SetQualityLevel(4);
		}
	}

	void ApplyTerrainTextures(Texture2D[] textures)
	{
		// Builds one splat layer per texture, in array order, and replaces all existing terrain
		// layers. An empty array leaves the terrain with no layers.
		SplatPrototype[] splats = new SplatPrototype[textures.Length];
		for(int index = 0; index < textures.Length; index++)
		{
			splats[index] = new SplatPrototype();
			splats[index].texture = textures[index];
		}
		trn.terrainData.splatPrototypes = splats;
	}

	void SetWeather()
	{
		// The upper bound is exclusive for ints, so the results are 0, 1 or 2, each equally
		// likely.
		weatherType = Random.Range(0, 3);
		if(weatherType == 0)
		{
			ApplyTerrainTextures(GrassTextures);
			RenderSettings.skybox = SunnySky;
		}
		else if(weatherType == 1)
		{
			ApplyTerrainTextures(SnowTextures);
			RenderSettings.skybox = SnowSky;
			// Snow and rain turn on an effect child of the player and dim the directional light to
			// 0.3. Sunny weather leaves the light as set in the scene.
			GameObject.FindGameObjectWithTag("Player").transform.Find("Snow").gameObject.SetActive(true);
			DirLight.intensity = 0.3f;
		}
		else if(weatherType == 2)
		{
			ApplyTerrainTextures(GrassTextures);
			RenderSettings.skybox = RainSky;
			GameObject.FindGameObjectWithTag("Player").transform.Find("Rain").gameObject.SetActive(true);
			DirLight.intensity = 0.3f;
			DirLight.GetComponent<AudioSource>().Play();
		}
	}

	IEnumerator TimeStart()
	{
		while(true)
		{
			// Waits in scaled time, so pausing (timeScale 0) stops the countdown until resume.
			yield return new WaitForSeconds(1f);
			time = time - 1;
			TimeLeft.text = time.ToString();
			if(time == 0)
			{
				PlayPanel.SetActive(false);
				LevelFailPanel.SetActive(true);
				GetAdForLeftButton();
				GetAdForRightButton();
				AdsManager.Instance.ShowInterstitial();
				// Freezing time also stalls this loop's next wait, so the fail branch does not
				// fire again.
				Time.timeScale = 0f;
			}
		}
	}

	public void GetAdForRightButton()
	{
		// Gives 0 to 4, so GameAdOnRight needs at least five sprites. GameAdOnLeft needs the same.
		RightAd = Random.Range(0, 5);
		GameAdOnRightOnLevelCompletePanel.image.sprite = GameAdOnRight[RightAd];
		GameAdOnRightOnLevelFailPanel.image.sprite = GameAdOnRight[RightAd];
		GameAdOnRightOnPausePanel.image.sprite = GameAdOnRight[RightAd];
	}

	public void GetAdForLeftButton()
	{
		LeftAd = Random.Range(0, 5);
		GameAdOnLeftOnLevelCompletePanel.image.sprite = GameAdOnLeft[LeftAd];
		GameAdOnLeftOnLevelFailPanel.image.sprite = GameAdOnLeft[LeftAd];
		GameAdOnLeftOnPausePanel.image.sprite = GameAdOnLeft[LeftAd];
	}

	public void OnPauseClick()
	{
		// Stops physics and the countdown. UI buttons still work, because they do not depend on
		// scaled time.
		Time.timeScale = 0f;
		PlayPanel.SetActive(false);
		PausePanel.SetActive(true);
		GetAdForLeftButton();
		GetAdForRightButton();
	}

	public void OnResumeClick()
	{
		Time.timeScale = 1f;
		PlayPanel.SetActive(true);
		PausePanel.SetActive(false);
	}

	public void OnReplay()
	{
		// Reloading GamePlay reruns Awake, which reads the same stored level and picks fresh
		// weather.
		Application.LoadLevel("GamePlay");
	}

	public void OnHomeClick()
	{
		IsHomeClick = true;
		Application.LoadLevel("Loading");
	}

	public void OnNextLevel()
	{
		IsNextLevelButtonClick = true;
		Application.LoadLevel("MainMenu");
	}

	public void OnLevelCompleteReplay()
	{
		// Advances the stored level by one, up to the last level 15, before reloading the gameplay
		// scene.
		CurrentLevel = System.Math.Min(PlayerPrefs.GetInt("Level") + 1, 15);
		// Saved before the load so that SetLevel in the new scene reads it. At level 15 it stays
		// 15.
		PlayerPrefs.SetInt("Level", CurrentLevel);
		Application.LoadLevel("GamePlay");
	}

	public void SwitchBtweenTiltSteer()
	{
		// Only swaps the icon and flag; any steering mode change based on it is not made here.
		if(!IsSteerOn)
		{
			ArrowSteer.sprite = Arrow;
			IsSteerOn = true;
		}
		else
		{
			ArrowSteer.sprite = Steer;
			IsSteerOn = false;
		}
	}

	public void OnRightAdButtonClick()
	{
		// Opens the link that matches the sprite last shown on the right buttons.
		if(RightAd == 0)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.right1");
		}
		if(RightAd == 1)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.right2");
		}
		if(RightAd == 2)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.right3");
		}
		if(RightAd == 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.right4");
		}
		if(RightAd == 4)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.right5");
		}
	}

	public void OnLeftAdButtonClick()
	{
		if(LeftAd == 0)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.left1");
		}
		if(LeftAd == 1)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.left2");
		}
		if(LeftAd == 2)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.left3");
		}
		if(LeftAd == 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.left4");
		}
		if(LeftAd == 4)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.left5");
		}
	}
}
