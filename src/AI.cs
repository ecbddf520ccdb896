/*
 * An enemy controller that chases the object tagged "Player" and drains health from its Inventory,
 * working both offline and over the network. Awake treats the presence of an object tagged "MP" as
 * multiplayer, and disables the script on copies this peer does not own. Update then runs one of
 * two parallel branches. The offline branch animates and destroys locally, while the networked
 * branch sends buffered Anim RPCs and uses Network.Destroy. Each frame it may play a sound, starts
 * dying once mhp reaches zero, and otherwise picks a speed and animation by distance, then turns,
 * moves and attacks while chasing.
 */
using UnityEngine;
 
public class AI : MonoBehaviour
{
    public float moveSpeed = 3f;
    public float rotationSpeed = 3f;
    public float attackRange = 3f;
    public float chaseRange = 10f;
    public float giveUpRange = 20f;
    public float attackRepeatTime = 1.5f;
    public float maximumHitPoints = 5f;
    public float hitPoints = 5f;
    public string AttackAnimName;
    public string DeathAnimName;
    public string IdleAnimName;
    /// <summary>
    /// Inside this distance the enemy stops, since moveSpeed is set to 0, and idles instead of
    /// walking.
    /// </summary>
    public int dontComeCloserRange = 4;
    /// <summary>
    /// Time until which the attack clip owns the animation. Walk and idle crossfades wait for it so
    /// they don't cut an attack short.
    /// </summary>
    private float timer;
 
    private Transform myTransform;
    public Inventory inv;
    public Transform target;
    public GameObject anim;
    public AudioClip attack;
    private bool chasing;
    private float attackTime;
    public bool checkRay;
    /// <summary>
    /// Absolute time at which a dying enemy is destroyed, that is, when the death clip ends.
    /// </summary>
    private float Timer;
    /// <summary>
    /// Set once dying begins, so the death clip is started only once and not every frame.
    /// </summary>
    private bool death;
    public bool zombie;
    /// <summary>
    /// The hit points Update actually tests; Damage subtracts from this value.
    /// </summary>
    public int mhp;
 
 
    public GameObject Dog;
    /// <summary>
    /// True when an object tagged "MP" existed at Awake, which selects the networked branch of
    /// Update.
    /// </summary>
    private bool mp;
    public GameObject Meat;
    public AudioClip deaths;
    public AudioClip doattack;
 
    /// <summary>
    /// Called on every peer through networkView.RPC with AllBuffered, so peers that join later also
    /// replay the animation calls.
    /// </summary>
    [RPC]
    void Anim(string animname)
    {
        Dog.animation.CrossFade(animname);
    }
    [RPC]
    void Damage(int dmg)
    {
        mhp -= dmg;
    }
 
    /// <summary>
    /// Example: at t=10 with a 2 s death clip, Timer becomes 12, and Update destroys the object on
    /// the first frame after 12.
    /// </summary>
    void Replace()
    {
        Dog.animation.Play(DeathAnimName);
            Timer = Time.timeSinceLevelLoad;
            Timer += Dog.animation[DeathAnimName].length;
            death = true;
    }
    void Awake()
    {
        // Idle plays at 0.4x and attack at 2x speed.
        Dog.animation[IdleAnimName].speed = 0.4f;
        Dog.animation[AttackAnimName].speed= 2f;
        if(GameObject.FindGameObjectWithTag("MP")!=null)
        {
            mp = true;
            // Only the owning peer runs this AI; other peers see it through the Anim RPCs it
            // sends.
            if (!networkView.isMine)
            {
                this.enabled = false;
            }
        }
 
        myTransform = transform;
    }
    /// <summary>
    /// Next time the approach sound may play.
    /// </summary>
    float timer2;
    void Start () {
        animation.wrapMode = WrapMode.Loop;
        // If no player is found, target keeps whatever was assigned in the inspector.
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null)
        {
            target = player.transform;
            inv = target.GetComponent<Inventory>();
        }
    }
 
    void Update () {
        if (!mp)
        {
            // The offline branch needs target to be set, because position is read without a null
            // check.
            float distance = (target.position - myTransform.position).magnitude;
            
            // Example: at t=20 within 13 units (attackRange 3 + 10), the sound plays and timer2
            // becomes 23, so it can't replay before t=23. Zombies stay silent.
            if (distance < attackRange+10 && timer2 < Time.timeSinceLevelLoad)
            {
                timer2 = Time.timeSinceLevelLoad;
                if (!zombie)
                {
                    audio.PlayOneShot(doattack, 1.0f);
                }
                timer2 += 3;
            }
            if (death == true && Timer < Time.timeSinceLevelLoad)
            {
                Destroy(this.gameObject);
            }
            // Dying is handled before movement, and with mhp at or below 0 the movement block
            // below is skipped, so a dead enemy stands still.
            if (mhp <= 0 && death == false)
            {
                Replace();
            }
            if(mhp > 0)
            {
                if (distance < dontComeCloserRange)
                {
                    moveSpeed = 0;
                    if (timer < Time.timeSinceLevelLoad)
                    {
                        
                        Dog.animation[IdleAnimName].speed = 0.4f;
                        Dog.animation.CrossFade(IdleAnimName);
                    }
 
                }
                else if (zombie == false)
                {
                    if (timer < Time.timeSinceLevelLoad)
                    {
                        Dog.animation.CrossFade("walk");
                    }
                    // The int overload of Random.Range excludes its maximum, so this rerolls 4 or
                    // 5 every frame, and the zombie case below gives 1 to 3.
                    moveSpeed = Random.Range(4, 6);
                }
                else if (zombie == true)
                {
                    if (timer < Time.timeSinceLevelLoad)
                    {
                        Dog.animation.CrossFade("walk");
                    }
                    moveSpeed = Random.Range(1, 4);
                }
                // Chasing begins under chaseRange (10) and ends only beyond giveUpRange (20), so
                // between the two the enemy keeps whatever state it had.
                if (chasing == true)
                {
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                    myTransform.rotation = Quaternion.Slerp(
                        myTransform.rotation,
                        Quaternion.LookRotation(target.position - myTransform.position),
                        rotationSpeed * Time.deltaTime);
                    // Keeps only the yaw, so the enemy stays upright even when the target is above
                    // or below it.
                    transform.eulerAngles = new Vector3(0,
                   transform.eulerAngles.y, 0);
                    if (distance > giveUpRange)
                    {
                        chasing = false;
                    }
                    // An attack needs the cooldown to have expired and the target to be alive.
                    // Each hit removes 5 Heath and blocks the next one for attackRepeatTime
                    // seconds (1.5 by default).
                    if (distance < attackRange && Time.timeSinceLevelLoad > attackTime&&inv.Heath>0)
                    {
                       
                        // Delays the next walk or idle crossfade by the attack clip's length.
                        timer = Time.timeSinceLevelLoad + Dog.animation[AttackAnimName].length;
                        Dog.animation[AttackAnimName].speed = 2f;
                        Dog.animation.CrossFade(AttackAnimName);
                        inv.Heath -= 5;
                        attackTime = Time.timeSinceLevelLoad + attackRepeatTime;
                    }
                }
                else if (distance < chaseRange)
                {
                    chasing = true;
                }
            }
            
        }
        else
        {
           // Looked up again every frame in multiplayer, and set to null when no player exists, in
           // which case the block below does nothing.
           GameObject player = GameObject.FindWithTag("Player");
           target = player != null ? player.transform : null;
            
        }
        if (target != null)
        {
            // inv follows the current target every frame, so attacks hit the Inventory of
            // whichever player was found.
            inv = target.GetComponent<Inventory>();
        }
        if (mp && target != null)
        {
            float distance = (target.position - myTransform.position).magnitude;
 
            if (distance < attackRange + 10 && timer2 < Time.timeSinceLevelLoad)
            {
                timer2 = Time.timeSinceLevelLoad;
                if (!zombie)
                {
                    audio.PlayOneShot(doattack, 1.0f);
                }
                timer2 += 3;
            }
            if (death == true && Timer < Time.timeSinceLevelLoad)
            {
                Network.Destroy(this.gameObject);
            }
            if (mhp <= 0 && death == false)
            {
                Dog.animation.Play(DeathAnimName);
                Timer = Time.timeSinceLevelLoad;
                Timer += Dog.animation[DeathAnimName].length;
                death = true;
            }
            if (mhp > 0)
            {
                if (distance < dontComeCloserRange)
                {
                    moveSpeed = 0;
                    if (timer < Time.timeSinceLevelLoad)
                    {
                        // Animation goes through the Anim RPC here so every peer plays the same
                        // clip.
                        networkView.RPC("Anim", RPCMode.AllBuffered, IdleAnimName);
                    }
 
                }
                else if (zombie == false)
                {
                    if (timer < Time.timeSinceLevelLoad)
                    {
 
                        networkView.RPC("Anim", RPCMode.AllBuffered, "walk");
                    }
                    moveSpeed = Random.Range(4, 6);
                }
                else if (zombie == true)
                {
                    if (timer < Time.timeSinceLevelLoad)
                    {
                        networkView.RPC("Anim", RPCMode.AllBuffered, "walk");
                    }
                    moveSpeed = Random.Range(1, 4);
                }
                if (chasing == true)
                {
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                    myTransform.rotation = Quaternion.Slerp(
                        myTransform.rotation,
                        Quaternion.LookRotation(target.position - myTransform.position),
                        rotationSpeed * Time.deltaTime);
                    transform.eulerAngles = new Vector3(0,
                   transform.eulerAngles.y, 0);
                    if (distance > giveUpRange)
                    {
                        chasing = false;
                    }
                    if (distance < attackRange && Time.timeSinceLevelLoad > attackTime && inv.Heath > 0)
                    {
 
                        timer = Time.timeSinceLevelLoad + Dog.animation[AttackAnimName].length;
                        networkView.RPC("Anim", RPCMode.AllBuffered, AttackAnimName);
                        inv.Heath -= 5;
                        attackTime = Time.timeSinceLevelLoad + attackRepeatTime;
                    }
                }
                else if (distance < chaseRange)
                {
                    chasing = true;
                }
            }
 
        }
       
    }
 
    /// <summary>
    /// Draws attackRange in yellow and chaseRange in red when the object is selected in the editor.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, attackRange);
 
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, chaseRange);
    }
}
