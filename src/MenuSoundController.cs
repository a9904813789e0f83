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

            GameObject t_trees = GameObject.Find("Trees");
            GameObject t_streetLights = GameObject.Find("StreetLights");

            GameObject[] t_saleStickers = new GameObject[2];
            GameObject[] t_treeObjects = new GameObject[7];
            GameObject[] t_streetLightsObjects = new GameObject[7];
        }
    }

    /// <summary>
    /// Creates a child GameObject at the parent's origin with the parent's rotation, holding an
    /// AudioSource at full volume; priority 128 is the midpoint of Unity's 0 to 256 range.
    /// </summary>
    AudioSource CreateAudioSource(Transform _parent, AudioClip _clip, bool _loop, int _priority)
    {
        GameObject t_updGo = new GameObject("AudioSourceGO");

        t_updGo.transform.parent = _parent;
        t_updGo.transform.localPosition = Vector3.zero;
        t_updGo.transform.localRotation = Quaternion.identity;

        t_updGo.AddComponent<AudioSource>();
        t_updGo.audio.clip = _clip;
        t_updGo.audio.volume = 1;
        t_updGo.audio.priority = _priority;
        t_updGo.audio.loop = _loop;

        return t_updGo.audio;
    }
}
