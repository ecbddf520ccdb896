/*
 * A component that holds one public string; its Start and Update methods do nothing.
 */
using UnityEngine;

public class Tag : MonoBehaviour
{
    public string tag;
 

	void Start () {
	
	}
	
	void Update () {
	
	}
}
