/*
 * Raises the GameAdsScaling LerpValue to 1.1 while a 2D collider overlaps this trigger, and resets
 * it to 1 when it leaves.
 */
using UnityEngine;

public class GameAds : MonoBehaviour

{

	void Start () {
		
	}

    private void OnTriggerEnter2D(Collider2D other) {

        Debug.Log(other.gameObject.name);
        // The entering object must carry a GameAdsScaling component.
        other.GetComponent<GameAdsScaling>().LerpValue = 1.1f;
    }

     private void OnTriggerExit2D(Collider2D other) {
        
        Debug.Log(other.gameObject.name);
        other.GetComponent<GameAdsScaling>().LerpValue = 1f;
    }


}
