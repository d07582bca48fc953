/*
 * Plays the effects source only when the "Sound" preference is 1, its default.
 */
using UnityEngine;

public class soundFX : MonoBehaviour
{
    public AudioSource effects;
    
    public void soundEffects()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            effects.GetComponent<AudioSource>().Play();
        }
    }
}
