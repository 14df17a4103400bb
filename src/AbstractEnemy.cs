/*
 * Base class for enemies that chase the object tagged Player. Start caches that object's transform
 * and PlayerHealth once. Each Update then moves the enemy toward it at _speed units per second,
 * or, once within _reachDistance, calls the subclass's OnReachTarget on every frame. attackDelay,
 * lastAttackTime and _PlayerHealth are left for subclasses to pace and deal hits.
 */
using UnityEngine;

public abstract class AbstractEnemy : MonoBehaviour
{
    [SerializeField] private float _speed = 2f;
    [SerializeField] private float _reachDistance = 1f;
    [SerializeField] protected float attackDelay = 1f;
    protected float lastAttackTime;
    protected PlayerHealth _PlayerHealth;
    private Transform _target;

    private void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // With no player at Start, _target stays null and Update does nothing; a player tagged
        // later is never picked up.
        if (player != null)
        {
            _target = player.transform;
            _PlayerHealth = player.GetComponent<PlayerHealth>();
        }
    }

    private void Update()
    {
        if (_target == null)
        {
            return;
        }

        // Reaching is checked before moving, so the frame that brings the enemy within reach only
        // moves it, and the hit comes on the next frame.
        if (Vector2.Distance(transform.position, _target.position) <= _reachDistance)
        {
            OnReachTarget();
        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, _target.position, _speed * Time.deltaTime);
        }
    }

    protected abstract void OnReachTarget();

    public virtual void DeathManager()
    {
        Destroy(gameObject);
    }
}
