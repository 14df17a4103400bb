/*
 * Hits the player's health for _attackDamage when OnReachTarget runs, at most once every
 * attackDelay seconds, counted from lastAttackTime.
 */
using UnityEngine;

public class mobEnfer : AbstractEnemy
{
    [SerializeField] private float _attackDamage;
    protected override void OnReachTarget()
    {
        if (Time.time - lastAttackTime >= attackDelay)
        {
            if (_PlayerHealth != null)
            {
                _PlayerHealth.LooseHealth(_attackDamage);
            }
            lastAttackTime = Time.time;
        }
    }
}
