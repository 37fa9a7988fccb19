/*
 * Sets the audio mixer's exposed "Volume" parameter to the given value.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;

    public void SetVolume (float volume){
        audioMixer.SetFloat("Volume", volume);
    }
}
