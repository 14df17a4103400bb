using UnityEngine;

public class EnemyStatus : MonoBehaviour
{
    // Vrai tant que l'ennemi subit l'effet Gel
    public bool IsFrozen { get; set; }
}
