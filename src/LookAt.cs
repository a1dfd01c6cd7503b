using UnityEngine;

public class LookAt : MonoBehaviour
{
    Transform target;
    // Use this for initialization
    void Start()
    {
        // Throws in Start when the scene has no object tagged LevelEnd.
        target = GameObject.FindGameObjectWithTag("LevelEnd").transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);
    }
}
