using UnityEngine;

public static class SoundFX
{
    // Tire un son au hasard ; null si le tableau manque ou est vide
    public static AudioClip Pick(AudioClip[] clips)
    {
        if (clips == null || clips.Length == 0)
        {
            return null;
        }
        return clips[Random.Range(0, clips.Length)];
    }

    // Joue le son une fois depuis un objet temporaire placé à cette position
    public static void PlayAt(AudioClip clip, Vector3 position, float volume, float pitch)
    {
        if (clip == null)
        {
            return;
        }

        GameObject go = new GameObject("SoundFX " + clip.name);
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Object.Destroy(go, clip.length / pitch);
    }
}
