/*
 * Escape key cycles through the direct children of the scene's "garage" object, hiding one child
 * and its descendants at a time. Each press re-shows the previous child and hides the next one.
 * After the last child it re-shows that child and starts over, so every child can be checked on
 * its own.
 */
using UnityEngine;

public class OptimizationTest : MonoBehaviour 
{
	int Counter;
	GameObject[] _objects;
	
	string _current_obj_name;
	// Use this for initialization
	void Start () 
	{
		Counter = -1;
		Transform _garage_root = GameObject.Find("garage").transform;
		// The last child of "garage" is excluded from the cycle.
		int _first_lvl_count = _garage_root.childCount - 1;
		_objects = new GameObject[_first_lvl_count];
		_current_obj_name = string.Empty;
		for(int i=0; i<_first_lvl_count; i++)
		{
			if(_garage_root.GetChild(i).name != "racks")
				_objects[i] = _garage_root.GetChild(i).gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Counter++;
			if(Counter < _objects.Length)
			{
				if(Counter > 0)
					DisableObject(_objects[Counter - 1].transform, true);
				
				DisableObject(_objects[Counter].transform, false);
				_current_obj_name = _objects[Counter].name;
			}
			else
			{
				Counter = -1;
				DisableObject(_objects[_objects.Length - 1].transform, true);
				_current_obj_name = string.Empty;
			}
		}
	}
	
	void DisableObject(Transform _object, bool _enable)
	{
		// Sets the active flag on the object and, recursively, on every descendant.
		_object.gameObject.active = _enable;
		int count = _object.GetChildCount();
		for(int i=0;i<count;i++)
			DisableObject(_object.GetChild(i), _enable);
	}
	
	void OnGUI()
	{
	}
}
