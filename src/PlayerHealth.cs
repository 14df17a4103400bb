/*
 * Holds the player's health, read-only from outside; LooseHealth subtracts with no clamp.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField] private float _health = 100f;

    public float Health
    {
        get { return _health; }
    }

    public void LooseHealth(float amount)
    {
        _health -= amount;
    }
}
