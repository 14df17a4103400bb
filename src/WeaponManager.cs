using UnityEngine;

public class WeaponManager : MonoBehaviour
{
    [SerializeField] private Weapon[] _weapons;
    private int _currentIndex = 0;

    // --- Propriétés ---

    // Renvoie l'arme actuellement équipée
    public Weapon CurrentWeapon
    {
        get
        {
            if (_weapons == null || _weapons.Length == 0)
            {
                return null;
            }
            // Can still be null when this slot is left empty in the inspector.
            return _weapons[_currentIndex];
        }
    }

    // Renvoie l'index de l'arme actuelle
    public int CurrentIndex
    {
        get { return _currentIndex; }
    }

    // Renvoie le nombre d'armes dans l'inventaire
    public int WeaponCount
    {
        get
        {
            if (_weapons == null) return 0;
            return _weapons.Length;
        }
    }


    void Start()
    {
        // Applies the starting index 0, so only the first weapon begins active.
        RefreshActiveWeapon();
    }


    // --- Méthodes publiques ---

    // Change d'arme par index. Renvoie true si le changement a été fait
    public bool SwitchWeapon(int index)
    {
        if (_weapons == null || _weapons.Length == 0)
        {
            return false;
        }

        // Sécurité : on vérifie que l'index ne dépasse pas les bornes du tableau
        if (index < 0 || index >= _weapons.Length)
        {
            // An out-of-range index leaves the current weapon unchanged.
            Debug.LogWarning("WeaponManager : index d'arme invalide (" + index + ")");
            return false;
        }

        // Reselecting the current index still refreshes and returns true.
        _currentIndex = index;
        RefreshActiveWeapon();
        return true;
    }

    // Change d'arme par son nom
    public bool SwitchWeapon(string weaponName)
    {
        if (_weapons == null || string.IsNullOrEmpty(weaponName))
        {
            return false;
        }

        for (int i = 0; i < _weapons.Length; i++)
        {
            // Null slots are skipped; with duplicate names the first match wins.
            if (_weapons[i] != null && _weapons[i].weaponName == weaponName)
            {
                return SwitchWeapon(i);
            }
        }

        Debug.LogWarning("WeaponManager : aucune arme nommée \"" + weaponName + "\"");
        return false;
    }

    // Passe à l'arme suivante, avec retour automatique au début si on est à la fin
    public void NextWeapon()
    {
        // With 3 weapons, index 2 goes to (2 + 1) % 3 = 0.
        if (_weapons == null || _weapons.Length == 0)
        {
            return;
        }

        // Le modulo (%) fait "tourner" l'index : si on est à la dernière arme et qu'on
        // va au-delà, on revient automatiquement à la première
        _currentIndex = (_currentIndex + 1) % _weapons.Length;
        RefreshActiveWeapon();
    }

    // Passe à l'arme précédente, avec saut vers la dernière si on est à la première
    public void PreviousWeapon()
    {
        // With 3 weapons, index 0 goes to (0 - 1 + 3) % 3 = 2.
        if (_weapons == null || _weapons.Length == 0)
        {
            return;
        }

        // On ajoute Length avant le modulo pour éviter un index négatif
        _currentIndex = (_currentIndex - 1 + _weapons.Length) % _weapons.Length;
        RefreshActiveWeapon();
    }


    // --- Méthode privée ---

    private void RefreshActiveWeapon()
    {
        // On active l'arme actuelle, on désactive toutes les autres
        for (int i = 0; i < _weapons.Length; i++)
        {
            // Null slots are left untouched; every other one is toggled so only the current one
            // stays active.
            if (_weapons[i] != null)
            {
                _weapons[i].gameObject.SetActive(i == _currentIndex);
            }
        }

        if (CurrentWeapon != null)
        {
            Debug.Log("Arme équipée : " + CurrentWeapon.weaponName);
        }
    }
}
