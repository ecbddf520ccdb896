/*
 * Maps the animation state number read from RC each frame to a clip name and cross-fades the model
 * held in Animation to it, or to the death clip while RC.inv.death is set. In single player the
 * clips play directly. When an object tagged "MP" exists, only the instance whose networkView is
 * locally owned keeps running, and it sends each clip name through the anim RPC. Clips change only
 * once timer is behind the level time, and movement clips also wait until deatht has passed.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

	public RigidController RC;
	public int State;
	public GameObject Animation;
	public float timer;
	bool mp;
	// Use this for initialization
	void Start () {
		// Putting the death clip on layer 1, above the movement clips on layer 0, lets it take
		// priority over them when both are playing.
		Animation.animation["PlayerDeath"].layer = 1;
		Animation.animation.wrapMode = WrapMode.PingPong;
		if (GameObject.FindGameObjectWithTag("MP") != null)
		{
			mp = true;
			if (!networkView.isMine)
			{
				enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	State = RC.AnimState;
		if (!mp)
		{
			if (timer < Time.timeSinceLevelLoad && !RC.inv.death && RC.inv.deatht < Time.timeSinceLevelLoad)
			{
			// State values outside 0 to 5 match no case and leave the current clip playing.
			switch(State)
				{
					case 0:
					Animation.animation.CrossFade("PlayerIdle");
					break;
					case 1:
					Animation.animation.CrossFade("Crouching");
					break;
					case 2:
					Animation.animation.CrossFade("Jump_runing");
					break;
					case 3:
					Animation.animation.CrossFade("walk");
					break;
					case 4:
					Animation.animation.CrossFade("Run");
					break;
					case 5:
					Animation.animation.CrossFade("Sneaking");
					break;
				}	
			}
		else if (timer < Time.timeSinceLevelLoad && RC.inv.death)
			{
			Animation.animation.CrossFade("PlayerDeath");
			}
		}


	// RPCMode.All plays the clip on this instance's own model too.
	if (mp && timer < Time.timeSinceLevelLoad && !RC.inv.death && RC.inv.deatht < Time.timeSinceLevelLoad)
			{
			switch(State)
				{
					case 0:
					networkView.RPC("anim",RPCMode.All,"PlayerIdle");
					break;
					case 1:
					networkView.RPC("anim",RPCMode.All,"Crouching");
					break;
					case 2:
					networkView.RPC("anim",RPCMode.All,"Jump_runing");
					break;
					case 3:
					networkView.RPC("anim",RPCMode.All,"walk");
					break;
					case 4:
					networkView.RPC("anim",RPCMode.All,"Run");
					break;
					case 5:
					networkView.RPC("anim",RPCMode.All,"Sneaking");
					break;
				}	
			}
	else if (mp && timer < Time.timeSinceLevelLoad && RC.inv.death)
			{
			networkView.RPC("anim",RPCMode.All,"PlayerDeath");
			}
	}

	/// <summary>
	/// Called by name through networkView.RPC, so this method's name must match the string passed
	/// there; animname must match a clip on the model.
	/// </summary>
	[RPC]
	void anim ( string animname ) {
		Animation.animation.CrossFade(animname);
	}
}
