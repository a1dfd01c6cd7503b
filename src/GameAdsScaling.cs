/*
 * Eases this object's scale each frame toward LerpValue on both axes.
 */
using UnityEngine;

public class GameAdsScaling : MonoBehaviour {
    public float LerpValue = 1f;
	void Start () {
		
	}
	
	void Update () {
        transform.localScale = Vector2.Lerp(transform.localScale,new Vector2(LerpValue,LerpValue),0.05f);
	}
}
