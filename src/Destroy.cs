/*
 * Destroys its GameObject once timer seconds have passed since Start.
 */
using UnityEngine;
 
public class Destroy : MonoBehaviour {
    public float timer;
    private bool mp;
 
    void Start()
    {
        timer = Time.timeSinceLevelLoad + timer;
    }
    void Update () {
        if (timer < Time.timeSinceLevelLoad)
        {
            Destroy(gameObject);
        }
    }
}
