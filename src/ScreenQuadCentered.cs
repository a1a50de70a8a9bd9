/*
 * Builds a one-unit square mesh centred on the object's origin, with corners at ±0.5, in play mode
 * and in the editor, and assigns it to the MeshFilter.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class ScreenQuadCentered : MonoBehaviour
{
	MeshFilter meshFilter;
	MeshRenderer meshRenderer;
	
	Vector3[] vertices = {
		Vector3.up/2f-Vector3.right/2f,					// upper left
		Vector3.up/2f+Vector3.right/2f,	// upper right
		-Vector3.up/2f+Vector3.right/2f,				// bottom right
		-Vector3.up/2f-Vector3.right/2f,				// bottom left
	};
	
	/// <summary>
	/// Unlike ScreenQuad, V is 1 along the top edge, so the texture shows upright.
	/// </summary>
	Vector2[] uv = {
		Vector2.up, 				// upper left
		Vector2.up+Vector2.right,	// upper right
		Vector2.right,	// bottom right
		Vector2.zero 					// bottom left
	};
	
	/// <summary>
	/// Both triangles still wind clockwise as seen from negative z.
	/// </summary>
	int[] triangles = {0, 2, 3, 0, 1, 2};
	
	void Awake () {
		meshFilter = GetComponent<MeshFilter>();
		
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = uv;
		
		meshFilter.mesh = mesh;
	}
}
