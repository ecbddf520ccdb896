using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays one warning clip while any "Monster"-tagged object is within 30 units, and stops it once
/// every tracked one is beyond 30.
/// </summary>
public class ZombieSound : MonoBehaviour 
{
    public AudioSource Enemy;
    public AudioClip EnemyPlay;

    public AudioClip[] concrete, wood, dirt, metal, water, stone, pesok;
    public GameObject mp;

    private int Zombies, Stop;
    private bool Mp;
    public RigidController controller1;
    private bool step = true;



    public float audioStepLengthCrouch = 0.65f;
    public float audioStepLengthWalk = 0.45f;
    public float audioStepLengthRun = 0.25f;

    public float walkSpeed = 8;
    public float runSpeed = 12;

    List<GameObject> DistTo = new List<GameObject>();
    List<GameObject> enemy = new List<GameObject>();

    void Awake()
    {
        if (GameObject.FindGameObjectWithTag("MP") != null)
        {
        // In a scene with an "MP" object, only the locally owned instance keeps running this
        // script.
        if (!networkView.isMine)
           enabled = false;
        controller1 = GetComponent<RigidController>();
        }
    }

	void Update () {

        Zombies = GameObject.FindGameObjectsWithTag("Monster").Length;

        // The cached list is refilled from the scene when the monster count rises and emptied
        // when it falls.
        if (enemy.Count < Zombies) // добавление нового елемента
        {
            enemy.Clear();
            enemy.AddRange(GameObject.FindGameObjectsWithTag("Monster"));
        }
        else if (enemy.Count > Zombies) // удаление елемента
        {
            enemy.Clear();
            DistTo.Clear();
        }


        foreach (var monster in enemy)
        {
            var distance = Vector3.Distance(transform.position, monster.transform.position);

            // Only the monster that starts the clip is added to DistTo; others in range while it
            // plays are not tracked.
            if (distance < 30 && !Enemy.audio.isPlaying)
            {
                Enemy.audio.clip = EnemyPlay;
                Enemy.audio.Play();
                DistTo.Add(monster);
            }
        }
        Stop = 0;
        foreach (var monster in DistTo)
        {
            var distance = Vector3.Distance(transform.position, monster.transform.position);
            // Stop counts the far monsters of this frame, so it equals DistTo.Count only when
            // every tracked one is far.
            if (distance > 30)
                Stop++;
        }

        // остановка звука далеко
        if (Stop == DistTo.Count)
        {
            Enemy.audio.Stop();
            DistTo.Clear();
            Stop = 0;
            enemy.Clear();
        }
	}

    void OnCollisionStay(Collision col)
    {

    }
}
