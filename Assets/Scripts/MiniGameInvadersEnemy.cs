/*
 * Controls one invader: Init gives it a horizontal speed scaled by the wave, SetDir reverses it
 * and steps it down, and Update fires on a random timer until Stop freezes it. Enemy2 shoots
 * straight down, Enemy3 and Enemy4 aim at the player of the current MiniGameInvaders, and a
 * playerFire hit reports the kill there and removes the shot.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGameInvadersEnemy : MonoBehaviour {
    public enum EType
    {
        Enemy1,
        Enemy2,
        Enemy3,
        Enemy4
    }

    private const float DIST_DOWN = 0.25f;
    private const float VELOCITY = 1.0f;
    private const float VEL_FIRE = 3.0f;
    private const float TIME_OF_FIRE = 3.0f;
    private const float INC_VEL_WAVE = 0.2f;

    public Transform srcFire;
    public int squad;
    bool dir;
    public EType type;
    public GameObject prefabFire;

    Rigidbody2D rigid;
    float nextFire;
    bool stopped;
    float vel;
    PlayerSoundManager sound;

    void Start () {

    }
	
	void Update () {
	    if(stopped)
            return;

        // nextFire starts at 0, so the first pass only schedules a shot; later shots come every 2
        // to 5 seconds of Time.time.
        if(nextFire < Time.time)
        {
            if(nextFire != 0)
                Fire();

            nextFire = Time.time + Random.Range(TIME_OF_FIRE - 1, TIME_OF_FIRE + 2);
        }
	}

    /// <summary>
    /// Must run before SetDir or Stop, which use the Rigidbody2D fetched here.
    /// </summary>
    public void Init(bool _dir, Vector2 pos, int _wave, PlayerSoundManager s, int _squad = -1)
    {
        rigid = GetComponent<Rigidbody2D>();
        transform.localPosition = pos;
        dir = _dir;
        squad = _squad;
        // Wave 3 gives 1 * (1 + 3 * 0.2) = 1.6 units per second; an Enemy4 then moves at 3.2.
        vel = VELOCITY * (1 + _wave * INC_VEL_WAVE);

        if (type == EType.Enemy4)
            vel *= 2;

        if (dir)
            rigid.velocity = new Vector2(vel, 0);
        else
            rigid.velocity = new Vector2(-vel, 0);

        sound = s;

        if (type == EType.Enemy4)
            sound.playSound("boss_appear");
    }

    public void SetDir(bool _dir)
    {
        // Acts only on a change, so repeated calls with the same direction drop the enemy by
        // DIST_DOWN just once.
        if(dir != _dir)
        {
            dir = !dir;

            if (dir)
                rigid.velocity = new Vector2(vel, 0);
            else
                rigid.velocity = new Vector2(-vel, 0);

            transform.localPosition = new Vector2(transform.localPosition.x, transform.localPosition.y - DIST_DOWN);
        }
    }

    public void Stop()
    {
        stopped = true;
        rigid.velocity = Vector2.zero;
    }

    void Fire()
    {
        if(type == EType.Enemy2)
        {
            GameObject fire = Instantiate(prefabFire, srcFire.position, Quaternion.identity);
            fire.transform.SetParent((MiniGameController.currentMiniGame as MiniGameInvaders).transform);
            fire.transform.localScale = Vector3.one;

            Rigidbody2D rigidFire = fire.GetComponent<Rigidbody2D>();
            rigidFire.velocity = new Vector2(0, -VEL_FIRE);
        }else if(type == EType.Enemy3 || type == EType.Enemy4)
        {
            MiniGameInvaders miniGame = MiniGameController.currentMiniGame as MiniGameInvaders;
            if (miniGame != null)
            {
                // Points from this enemy to the player; normalizing it below keeps the shot speed
                // at VEL_FIRE whatever the distance.
                Vector3 dir = miniGame.player.transform.position - transform.position;

                GameObject fire = Instantiate(prefabFire, srcFire.position, Quaternion.identity);
                fire.transform.SetParent((MiniGameController.currentMiniGame as MiniGameInvaders).transform);
                fire.transform.localScale = Vector3.one;

                if(type == EType.Enemy4)
                    fire.transform.up = dir;

                Rigidbody2D rigidFire = fire.GetComponent<Rigidbody2D>();
                rigidFire.velocity = dir.normalized * VEL_FIRE;
            }
        }

        if (type == EType.Enemy1)
            sound.playSound("enemy_laser1");
        else if (type == EType.Enemy2)
            sound.playSound("enemy_laser2");
        else if (type == EType.Enemy3)
            sound.playSound("enemy_laser3");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged playerFire hurt the enemy; the shot is destroyed after the kill is
        // reported.
        if(other.CompareTag("playerFire"))
        {
            (MiniGameController.currentMiniGame as MiniGameInvaders).KillEnemy(this);
            Destroy(other.gameObject);
        }
    }
}
