/*
 * Loading screen that runs its setup only while Configuration.LoadTextureWorkOut is false. In
 * scene 0 it plays an intro animation and, about 0.7 seconds later, loads scene 1 in the
 * background. In other scenes it plays another animation, marks the load texture as done and
 * removes the spinning icon. OnGUI draws the loading text every frame.
 */
using UnityEngine;
using System.Collections;

public class EmptySceneScript:MonoBehaviour{

    float TimeP;
    Rect LoadTextRect;
    string LoadingText;
    public  GUIStyle LoadTextStyle;
    bool Load=true;
	
    void Start()
    {
        if (!Configuration.LoadTextureWorkOut)
        {
            float _height = Screen.height;
            // Texture is twice as wide as tall and centred by a negative inset; e.g. height 720
            // gives a 1440x720 rect at (-720,-360).
            float _new_width = _height *2;
            guiTexture.enabled = true;
            guiTexture.pixelInset = new Rect(-_new_width / 2, -_height / 2, _new_width, _height);

            
            RotatableGuiItem loadtex = gameObject.AddComponent<RotatableGuiItem>();

            // Icon side is a tenth of the screen width, placed near the bottom-right corner.
            float _size= Screen.width / 10f;

            loadtex.texture = (Texture2D)Resources.Load("load", typeof(Texture2D));

            loadtex.pos = new Vector2(Screen.width - _size + 20, Screen.height - _size+35);
            loadtex.size = new Vector2(_size, _size);

            LoadingText = "Loading... Please wait..";
            LoadTextRect = new Rect(0,Screen.height-(Screen.height/8f), Screen.width, 60);
            LoadTextStyle.alignment = TextAnchor.MiddleCenter;
            LoadTextStyle.normal.textColor = new Color(1, 1, 1);


            if (Application.loadedLevel == 0)
            {
                animation.Play("LoadTextureAnim");
                // Clearing Load arms Update to start the scene load once the delay has passed.
                Load = false;
            }
            else
            {
                animation.Play("UpLoadTexture");
                Configuration.LoadTextureWorkOut = true;
                Destroy(loadtex);
            }
        }
    }


    void Update()
    {
        if (TimeP <= 0.7f)
            TimeP += Time.deltaTime;

        // Fires once, because Load is set back to true right after the coroutine starts.
        if (Load == false && TimeP> 0.7f)
        {
            StartCoroutine(ALoadScene(1));
            Load = true;
        }
    }

    /// <summary>
    /// Yields one frame at a time until the async scene load reports done.
    /// </summary>
    public IEnumerator ALoadScene(int _id)
    {
        AsyncOperation _async = Application.LoadLevelAsync(_id);
        while (!_async.isDone)
        {
            yield return null;
        }
        Debug.Log("Loading complete");
    }

    void OnGUI()
    {
        GUI.Label(LoadTextRect, LoadingText, LoadTextStyle);
    }
}
