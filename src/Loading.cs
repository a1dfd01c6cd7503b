using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loading : MonoBehaviour {
    public GameObject AdsPanel;
    public GameObject LoadingPanel;
    public GameObject GdprPanel;
    private int Gdpr;
    private void Awake()
    {
        Time.timeScale = 1;
        Gdpr = PlayerPrefs.GetInt("GDPR", 0);
        if (Gdpr==0)
        {
            GdprPanel.SetActive(true);
        }
        else if(Gdpr == 1)
        {
            if (AdsManager.Instance.IsGameFirstLoop)
            {             
                AdsPanel.SetActive(true);
                AdsManager.Instance.IsGameFirstLoop = false;
            }
            else
            {
                StartCoroutine("LoadingMain");
            }
        }       
    }

    IEnumerator LoadingMain()
    {
        LoadingPanel.SetActive(true);
        yield return new WaitForSeconds(2f);

        if (PlayUI.IsHomeClick || AdsManager.Instance.GameStatus == 0)
        {
            PlayUI.IsHomeClick = false;
            PlayerPrefs.SetInt("GameStatus", 1);
            AdsManager.Instance.GameStatus = 1;
            AdsManager.Instance.ShowChartBoostInterstitial();
        }
        yield return new WaitForSeconds(2f);
        Application.LoadLevel("MainMenu");        
    }

    //Start Promotional Links
    public void OnCargo2AdClick()
    {
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotruck2");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotruck2.ios");
#endif
    }
    public void OnAngryTrolleyAdClick()
    {
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.angrytrolley");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.angrytrolley");
#endif
    }

    public void OnTractorAdClick()
    {
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotractor");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotractor");
#endif
    }

    public void OnBusAdClick()
    {
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hillclimbbus");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hillclimbbus");
#endif
    }

    public void OnFastLaneAdClick()
    {
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fastlaneracing");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fastlaneracing");
#endif
    }
    public void OnToughAdClick()
    {

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.toughdriving");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.toughdriving");
#endif
    }

    public void OnExtremeAdClick()
    {

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extremechallenges");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extremechallenges");
#endif
    }
    public void OnCargo3AdClick()
    {

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotruck3");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotruck3");
#endif
    }
    public void OnJeepAdClick()
    {

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckdriver");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckdriver");
#endif
    }

    public void OnWhiteDesertAdClick()
    {

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.whitedesertracing");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.whitedesertracing");
#endif
    }

    public void OnJetskiAdClick()
    {

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jetskidriving");
#endif
#if UNITY_IOS
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jetskidriving");
#endif
    }

    //End Promotional Links

    public void Skip()
    {
        AdsPanel.SetActive(false);
        StartCoroutine("LoadingMain");
    }
    public void AgreeOrPrivacyButtonClick(int b)
    {
        if (b==0)
        {
            PlayerPrefs.SetInt("GDPR",1);
            GdprPanel.SetActive(false);
            StartCoroutine("LoadingMain");
        }
        if (b==1)
        {
            Application.OpenURL("https://studio.example/privacy");
        }
    }
}
