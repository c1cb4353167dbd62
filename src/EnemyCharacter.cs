/*
 * Moves an enemy to a standing spot beside the player, ranked by its place among same-side enemies
 * in EnemyManager's list; only the front one attacks. An attack hurts the player only when the
 * animator's event calls OnAttackHit. A hit either triggers a reaction or, at zero health,
 * disables the collider and reports to EnemyManager. MoveBack pushes the enemy away, after which
 * it runs back.
 */
using UnityEngine;

/// <summary>
/// Runs at the player and queues on its side; the first in the queue strikes through its attack
/// clip's event ("Attack" sends OnAttackHit) while the level is playing.
/// </summary>
public class EnemyCharacter : MonoBehaviour
{
    public bool fromLeft;
    public float health = 40, speed = 2, reach = 1.2f, attackDelay = 2;
    public int damage = 10;
    public enemycharacterState _state;
    Animator _anim;
    /// <summary>
    /// nextHit is the earliest time of the next attack; backX is the x it is pushed back to.
    /// </summary>
    float nextHit, backX;

    void Awake()
    {
        _anim = GetComponent<Animator>();
    }

    void Update()
    {
        // A dead enemy, or any enemy while the level isn't playing, stays still.
        if (health <= 0 || GameManager._instance._state != gameState.playing)
        {
            return;
        }
        if (_state == enemycharacterState.movingBack)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(backX, 0, 0), speed * 3 * Time.deltaTime);
            // Exact equality is reached because MoveTowards returns the target once it is within
            // one step.
            if (transform.position.x == backX)
            {
                _state = enemycharacterState.run;
            }
            return;
        }
        // Each enemy waits 1.5 further out than the one of its side before it.
        int rank = 0;
        // Rank counts the same-side enemies listed before this one; the enemy at rank 0 is at the
        // front.
        foreach (EnemyCharacter other in EnemyManager._instance._enemies)
        {
            if (other == this)
            {
                break;
            }
            if (other.fromLeft == fromLeft)
            {
                rank++;
            }
        }
        // With the player at x 0, a left-side enemy of rank 1 stands at -(1.2 + 1.5) = -2.7.
        Vector3 stand = new Vector3(CharacterControl._instance.transform.position.x + (fromLeft ? -1 : 1) * (reach + rank * 1.5f), 0, 0);
        // The enemy keeps running until it arrives; a ready enemy that drifts more than 0.3 from
        // its spot runs again.
        if (_state == enemycharacterState.run || Mathf.Abs(stand.x - transform.position.x) > 0.3f)
        {
            _state = enemycharacterState.run;
            transform.position = Vector3.MoveTowards(transform.position, stand, speed * Time.deltaTime);
            // Reset on every running frame, so the first strike comes 1 second after arrival.
            nextHit = Time.time + 1;
            if (transform.position == stand)
            {
                _state = enemycharacterState.readytoHitPlayer;
            }
        }
        else if (rank == 0 && _state == enemycharacterState.readytoHitPlayer && Time.time >= nextHit && GameManager.usecontrol)
        {
            _state = enemycharacterState.hitting;
            nextHit = Time.time + attackDelay;
            _anim.SetTrigger("Attack");
        }
    }

    void OnAttackHit()
    {
        // Events that arrive outside a strike, such as after a push back, are ignored.
        if (_state != enemycharacterState.hitting)
        {
            return;
        }
        _state = enemycharacterState.readytoHitPlayer;
        if (health > 0 && GameManager._instance._state == gameState.playing && GameManager.usecontrol)
        {
            AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.gotHit);
            CharacterControl._instance.GotHit(damage);
        }
    }

    public void GotHit(float val)
    {
        if (health <= 0)
        {
            return;
        }
        // At the defaults, 40 health and 10 damage per hit, the fourth hit kills.
        health -= val;
        if (health > 0)
        {
            _anim.SetTrigger("React");
            return;
        }
        _anim.SetTrigger("Dead");
        GetComponent<Collider>().enabled = false;
        AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.enemyDie);
        EnemyManager._instance.OnEnemyDead(this);
    }

    public void MoveBack(float distance)
    {
        backX = transform.position.x + (fromLeft ? -distance : distance);
        _state = enemycharacterState.movingBack;
    }
}
