using UnityEngine;

public class EnemyStatus : MonoBehaviour
{
    // Vrai tant que l'ennemi subit l'effet Gel
    public bool IsFrozen { get; set; }
    public bool IsBurning { get; set; }
    public bool IsPoisoned { get; set; }
}
