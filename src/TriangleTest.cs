/*
 * Hides the triangles of this object's mesh that face away from the main camera, rebuilding the
 * mesh's index list every 0.1 seconds of game time. Start caches the full triangle list and a
 * local-space center and normal for each triangle. Update moves that data into world space with
 * the cached pose and keeps only the triangles that face the camera. Each pass filters the full
 * list kept in MeshTriangles, so a triangle dropped once can come back later.
 */
using UnityEngine;
using System;

public class TriangleTest : MonoBehaviour {

	Mesh TestMesh;
	static readonly float UPDATE_TIME_INTERVAL = 0.1f;


	Camera CurrentCamera; 
	
	int TrianglesCount;
	int[] MeshTriangles;


	int[][] TrianglesVertices;
	Vector3[] MeshVertices;
	Vector3[] MeshNormals;
	
	//Данные центров граней в локальных координатах (до трасформации)
	Vector3[] SFacesCenter;
	//Данные нормалей в локальных координатах (до трасформации)
	Vector3[] SFacesNormals;

	//Данные центров граней (транформированные)
	Vector3[] FacesCenter;
	//Данные нормалей (транформированные)
	Vector3[] FacesNormals;
	
	Vector3 FinalScale; //Конечный скейл с учетом скейла родителя
	Quaternion TRotation; //Кватернион поворота трасформа, потомка
	Vector3 TPosition; //Позиция трансформа
	
	float UpdateTime = UPDATE_TIME_INTERVAL;
	
	void Start () {
		
		TestMesh = transform.GetComponent<MeshFilter>().mesh; 
		MeshTriangles = TestMesh.triangles;
		MeshVertices = TestMesh.vertices;
		MeshNormals= TestMesh.normals;
				
		TrianglesCount = MeshTriangles.Length/3;
		
		//Заполнение массива нормалей невызменных граней
		SFacesCenter = new Vector3[TrianglesCount];
		SFacesNormals = new Vector3[TrianglesCount];

		for(int cc = 0; cc < TrianglesCount; cc++) {
			
			// The face normal is the mean of its three vertex normals. It is not normalized, which
			// is fine because only the sign of a dot product is used.
			SFacesNormals[cc] = 
				(
				 	TestMesh.normals[ MeshTriangles[cc * 3 + 0]] +
				 	TestMesh.normals[ MeshTriangles[cc * 3 + 1]] +
					TestMesh.normals[ MeshTriangles[cc * 3 + 2]]
				)/3f;
			
			SFacesCenter[cc] =  
				(
					MeshVertices[MeshTriangles[cc * 3 + 0]] +
					MeshVertices[MeshTriangles[cc * 3 + 1]] +
					MeshVertices[MeshTriangles[cc * 3 + 2]]
				)/3f;
		}

		FacesCenter = new Vector3[TrianglesCount];
		FacesNormals = new Vector3[TrianglesCount];

		// The scale is computed only here, from this transform and its direct parent.
		FinalScale = transform.localScale;
		if (transform.parent != null)
			FinalScale.Scale(transform.parent.localScale); // Correct Scaling
		
		TRotation = transform.rotation;
		TPosition = transform.position;
		
		RecalculateFacesCenterAndNormals();
		CurrentCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
	}
	
	void RecalculateFacesCenterAndNormals() {
		for(int l = 0; l < TrianglesCount; l++) {
			Vector3 CLocal = SFacesCenter[l];
			CLocal.Scale(FinalScale);
			
			// The point is scaled, then rotated, then offset; normals get the rotation only.
			CLocal = TRotation * CLocal + TPosition;
			FacesCenter[l] = CLocal;								
			FacesNormals[l] = TRotation * SFacesNormals[l];
		}
	}
	
	// Update is called once per frame
	void Update () {
		UpdateTime -= Time.deltaTime;
		// The countdown runs on scaled time, so culling stops while Time.timeScale is 0.
		if (UpdateTime <= 0) {
			TRotation = transform.rotation;
			TPosition = transform.position;
			
			int cNewTrianglesCount = 0;
			int[] NewMeshTriangles = new int[TrianglesCount * 3];
			
			// Static objects keep the world data from Start, so only the camera position changes
			// their result.
			if (!this.gameObject.isStatic) {
				RecalculateFacesCenterAndNormals();	
			}
			
			Vector3 camPos = CurrentCamera.transform.position;
			
			for (int i = 0; i < FacesNormals.Length; i++) { 
			
				// A face is kept when the vector from the camera to its center opposes its normal.
				// Example: with the camera at (0,0,0), center (0,0,5) and normal (0,0,-1), the dot
				// product is -5, so the face is kept. With normal (0,0,1) it is 5, so the face is
				// dropped.
				if (Vector3.Dot(FacesCenter[i] - camPos, FacesNormals[i]) <= 0) { 
					//Если грань видна, включаем её в новый массив
					int re3 = cNewTrianglesCount++ * 3;
					int i3 = i * 3;
					
					NewMeshTriangles[re3] = MeshTriangles[i3];
					NewMeshTriangles[re3 + 1] = MeshTriangles[i3 + 1];
					NewMeshTriangles[re3 + 2] = MeshTriangles[i3 + 2];
				}
			}

			// The array is trimmed to the kept faces; with none visible, the mesh gets an empty
			// triangle list.
			Array.Resize<int>(ref NewMeshTriangles, cNewTrianglesCount * 3);
			TestMesh.triangles = NewMeshTriangles;
			UpdateTime = UPDATE_TIME_INTERVAL;
		
		}
	}
}
