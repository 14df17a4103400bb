/*
 * Once, at start, rotates this object in the 2D plane to point at the first object carrying the
 * target tag, adding a fixed angle offset.
 */
using UnityEngine;

public class TargetIndicator : MonoBehaviour
{
    [SerializeField] private string _targetTag = "Objectif";
    [SerializeField] private float _angleOffset = -45f;

    private void Start()
    {
        GameObject cible = GameObject.FindGameObjectWithTag(_targetTag);

        if (cible != null)
        {
            Vector2 direction = (Vector2)cible.transform.position - (Vector2)transform.position;
            Vector2 normalisee = direction.normalized;
            // Atan2 gives the heading in degrees, so with the default -45 offset a target directly
            // to the right, at (1,0), gives a rotation of -45.
            float angle = Mathf.Atan2(normalisee.y, normalisee.x) * Mathf.Rad2Deg + _angleOffset;
            transform.rotation = Quaternion.Euler(0, 0, angle);
        }
        else
        {
            Debug.LogWarning("Aucun objet trouvé avec le tag " + _targetTag);
        }
    }
}
