/*
 * Destroys its own GameObject when FartReverb is called; nothing here calls it.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    private void FartReverb()
    {
        Destroy(gameObject);
    }
}
