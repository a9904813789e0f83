/*
 * Persists across scene loads and loads a scene by build index asynchronously in a coroutine,
 * logging when loading finishes.
 */
using UnityEngine;
using System.Collections;

public class AsyncLoader : MonoBehaviour 
{
	AsyncOperation async;
	
	void Start()
	{
		DontDestroyOnLoad(this);
	}
	
	public void LoadScene(int _id)
	{		
		StartCoroutine(ALoadScene(_id));
	}
	
	public IEnumerator ALoadScene(int _id)
	{
		async  =Application.LoadLevelAsync(_id)	;
		while(!async.isDone) 
		{
			yield return null;
		}
		
		Debug.Log("Loading complete");
	}
	
    void Update()
    {
        
    }
	
}
