/*
 * A pickup holding howmanyhave items, which the MinusMany RPC reduces. It destroys itself at zero,
 * and in multiplayer only its owner runs Update and uses Network.Destroy.
 */
using UnityEngine;
 
public class GetItem : MonoBehaviour {
    public string ItemName;
    public int howmanyhave;
    private bool death;
    private float timer;
    private bool mp;
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("MP") != null)
        {
            mp = true;
            if (!networkView.isMine)
            {
                this.enabled = false;
            }
        }
    }
    void Update () {
        if (!mp)
        {
            if (howmanyhave == 0 && death == false)
            {
                Destroy(this.gameObject);
            }
        }
        else if (howmanyhave == 0)
        {
            Network.Destroy(this.gameObject);
        }
        // A negative count is clamped to 0, so the next frame destroys the pickup.
        if (howmanyhave < 0)
        {
            howmanyhave = 0;
        }
    }
   [RPC]
    void MinusMany (int minus){
       howmanyhave-= minus;
   }
}
