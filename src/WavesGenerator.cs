using UnityEngine;

public class WavesGenerator : MonoBehaviour {
	
	Vector3 [] baseHeight;
	float scale = 10f;
	float speed = 1f;
	
	// Update is called once per frame
	void Update () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		
		//We store the base 3D positions of the water mesh, to calculate each new position with an offset from this one
		if(baseHeight == null)
			baseHeight = mesh.vertices;
		
		// New positions are always built from the untouched base copy, so offsets never accumulate
		// frame to frame.
		Vector3[] vertices = new Vector3[baseHeight.Length];
		
		//Then for each vertex, we calculate its new position
		for(int i = 0; i < vertices.Length; i++)
		{
			Vector3 vertex = baseHeight[i];
			// Summing the base coordinates shifts the phase per vertex, so points ripple out of
			// step; height swings up to scale units either way.
			vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale ;
			vertices[i] = vertex;
		}
		//Then we assign the new vertices positions and recalculate the normals, so it the lightings are correct
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}
}
