/*
 * On the first collision with a Barrel, hides the play panel and stops PlayUI's TimeStart
 * coroutine. Five seconds later it shows the fail panel, prepares button ads, pauses time and
 * requests an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelFail : MonoBehaviour
{
    public GameObject LevelFailPanel, PlayPanel;
    /// <summary>
    /// Ensures only the first barrel hit starts the sequence.
    /// </summary>
    bool IsAdShow;
    public PlayUI Temp;
    private void OnCollisionEnter(Collision Other)
    {
        if (Other.gameObject.CompareTag("Barrel"))
        {
            if (!IsAdShow)
            {
                PlayPanel.SetActive(false);
                Temp.StopCoroutine("TimeStart");
                StartCoroutine("Wait");
                IsAdShow = true;
            }
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(5);
        LevelFailPanel.SetActive(true);
        Temp.GetAdForLeftButton();
        Temp.GetAdForRightButton();
        Time.timeScale = 0;
        AdsManager.Instance.ShowInterstitial();
    }
}
