/*
 * One material slot and texture property that VeloReflection fills with a reflection map.
 */
using UnityEngine;

	
	public struct ReflectionObject
	{
		public GameObject GO;
		public int MaterialID;
		public string PropertyName;
		public bool MinorObject;
	}
