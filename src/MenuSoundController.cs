/*
 * Starts looping background music when scene 1 is loaded by placing an AudioSource under the
 * EnviromentSound object. The source is kept in a static field so other code can reach it.
 */
using UnityEngine;

public class MenuSoundController : MonoBehaviour
{
    public AudioClip BackgroundMusic;

    public static AudioSource BackgroundMusicS;
    Transform MainCamera;

    void Start()
    {
        if (Application.loadedLevel == 1)
        {

            MainCamera = GameObject.Find("Main Camera").transform;
            BackgroundMusicS = CreateAudioSource(GameObject.Find("EnviromentSound").transform, BackgroundMusic, true, 128);
            BackgroundMusicS.Play();
        }
    }

    /// <summary>
    /// Creates a child GameObject at the parent's origin with the parent's rotation, holding an
    /// AudioSource at full volume; priority 128 is the midpoint of Unity's 0 to 256 range.
    /// </summary>
    AudioSource CreateAudioSource(Transform _parent, AudioClip _clip, bool _loop, int _priority)
    {
        GameObject t_audioSourceGo = new GameObject("AudioSourceGO");

        t_audioSourceGo.transform.parent = _parent;
        t_audioSourceGo.transform.localPosition = Vector3.zero;
        t_audioSourceGo.transform.localRotation = Quaternion.identity;

        t_audioSourceGo.AddComponent<AudioSource>();
        t_audioSourceGo.audio.clip = _clip;
        t_audioSourceGo.audio.volume = 1;
        t_audioSourceGo.audio.priority = _priority;
        t_audioSourceGo.audio.loop = _loop;

        return t_audioSourceGo.audio;
    }
}
