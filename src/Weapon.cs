/*
 * Marks an object as a weapon and carries the name used to switch to it.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public string weaponName;
}
