/*
 * Start builds sumColection with room for both input arrays. Both inputs are empty here, so
 * total_count is 0 and no loop body runs.
 */
using UnityEngine;

public class array_test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		int[] collection_1 = new int[0];
		int[] collection_2 = new int[0];
		
		int total_count = collection_1.Length+collection_2.Length;
		int[] sumColection = new int[total_count]; 
		
		for(int i = 0; i<collection_1.Length; i++)
		{
			int curElement = collection_1[i];
			for(int j=0;j<i;j++)
			{
				if(sumColection[j]==curElement)
				{
					continue;
				}
			}
			for(int j=0;j<collection_2.Length;i++)
			{
				if(collection_2[j]==curElement)
				{
					continue;
				}
			}
			sumColection[i] = curElement;
		}
	}
}
