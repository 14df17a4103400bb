/*
 * An enemy that damages the player at most once per attackDelay seconds while at its target, and
 * plays layered death sounds before the base death handling runs.
 */
using UnityEngine;

public class Ogre : AbstractEnemy
{
    [SerializeField] private float _attackDamage;

    [Header("Sons de mort")]
    [Tooltip("Une version est tiree au hasard a chaque mort")]
    public AudioClip[] deathSounds;
    [Tooltip("Joue a la place si l'ogre meurt sous l'effet Gel")]
    public AudioClip frozenDeathSound;
    [Tooltip("Joue en plus si l'ogre meurt enflamme (pompe) ; version au hasard")]
    public AudioClip[] fireDeathSounds;
    [Tooltip("Joue en plus si l'ogre meurt empoisonne")]
    public AudioClip poisonDeathSound;
    [Range(0f, 1f)]
    public float deathSoundVolume = 0.45f;


    protected override void OnReachTarget()
    {
        // Cooldown check: with attackDelay 1 and the last hit at 4.0, a call at 4.6 does nothing
        // and a call at 5.0 hits.
        if (Time.time - lastAttackTime >= attackDelay)
        {
            if(_PlayerHealth != null)
            {
            _PlayerHealth.LooseHealth(_attackDamage);
            }
            // The timer resets even when no player health is set, so the cooldown still runs.
            lastAttackTime = Time.time;
        }
    }

    public override void DeathManager()
    {
        PlayDeathSound();
        base.DeathManager();
    }

    private void PlayDeathSound()
    {
        var s = GetComponent<EnemyStatus>();
        // The frozen clip replaces the normal one only if it is assigned; otherwise a clip is
        // picked from deathSounds.
        SoundFX.PlayAt(s != null && s.IsFrozen && frozenDeathSound != null
            ? frozenDeathSound
            : SoundFX.Pick(deathSounds), transform.position, deathSoundVolume, 1.3f);
        // Burning and poison clips play on top of the first sound, so they can overlap; without an
        // EnemyStatus only the first sound plays.
        if (s != null && s.IsBurning)
        {
            SoundFX.PlayAt(SoundFX.Pick(fireDeathSounds), transform.position, deathSoundVolume, 1.3f);
        }
        if (s != null && s.IsPoisoned)
        {
            SoundFX.PlayAt(poisonDeathSound, transform.position, deathSoundVolume, 1.3f);
        }
    }
}
