using UnityEngine;

// [RequireComponent] garantit qu'un Collider2D existe toujours sur l'objet.
// Évite l'erreur courante "le trigger ne se déclenche jamais car aucun Collider2D n'est attaché"
[RequireComponent(typeof(Collider2D))]
public class WeaponSwitchZone : MonoBehaviour
{
    [Header("Arme à équiper")]
    [Tooltip("Index dans le tableau du WeaponManager (0 = première arme, 1 = deuxième...)")]
    [SerializeField] private int _targetWeaponIndex = 0;

    [Tooltip("Optionnel : si renseigné, prime sur l'index, l'arme est cherchée par son weaponName")]
    [SerializeField] private string _targetWeaponName = ""; // "" = on utilise l'index

    [Header("Comportement")]
    [Tooltip("Si coché, la zone se désactive après le premier passage")]
    [SerializeField] private bool _oneShot = false;


    // S'exécute à l'ajout du script en éditeur (clic sur "Add Component")
    // Configure automatiquement le Collider2D en mode trigger pour éviter une étape manuelle
    private void Reset()
    {
        // Runs only in the editor, when the component is added or reset, never at runtime.
        Collider2D col = GetComponent<Collider2D>();
        if (col != null)
        {
            col.isTrigger = true;
        }
    }


    /// <summary>
    /// The tag is read from the entering collider's own object, so a tagged parent alone does not
    /// count.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // On s'assure que c'est bien le joueur, les ennemis ou autres objets ne déclenchent pas le switch
        if (!other.CompareTag("Player"))
        {
            return;
        }

        // Le WeaponManager peut être sur l'objet Player lui-même ou sur un parent
        WeaponManager manager = other.GetComponentInParent<WeaponManager>();
        if (manager == null)
        {
            return;
        }

        // On choisit la méthode de switch selon ce qui est renseigné dans l'inspector
        // Le nom a la priorité sur l'index s'il n'est pas vide
        bool switched;
        if (!string.IsNullOrEmpty(_targetWeaponName))
        {
            // A name that matches nothing returns false here; the index is not tried instead.
            switched = manager.SwitchWeapon(_targetWeaponName);
        }
        else
        {
            switched = manager.SwitchWeapon(_targetWeaponIndex);
        }

        // Si le switch a réussi et qu'on est en mode one-shot, on désactive la zone
        if (switched && _oneShot)
        {
            // Turns off the whole GameObject and its children; a failed switch never reaches here,
            // so the zone stays live.
            gameObject.SetActive(false);
        }
    }
}
