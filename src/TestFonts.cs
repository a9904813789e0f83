using UnityEngine;

public class TestFonts : MonoBehaviour {
    public GUIStyle TestStyle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 200, 200), "100", TestStyle);
    }
}
