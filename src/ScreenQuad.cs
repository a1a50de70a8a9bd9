/*
 * Builds a one-unit square mesh, with its pivot at the bottom-left corner, in play mode and in the
 * editor, and assigns it to the attached MeshFilter.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class ScreenQuad : MonoBehaviour
{
	MeshFilter meshFilter;
	MeshRenderer meshRenderer;
	
	Vector3[] vertices = {
		Vector3.up,					// upper left
		Vector3.up+Vector3.right,	// upper right
		Vector3.right,				// bottom right
		Vector3.zero,				// bottom left
	};
	
	/// <summary>
	/// V runs from 0 on the top edge to 1 on the bottom, so the texture's rows are flipped
	/// vertically on this quad.
	/// </summary>
	Vector2[] uv = {
		Vector2.zero, 				// upper left
		Vector2.right,				// upper right
		Vector2.up+Vector2.right,	// bottom right
		Vector2.up 					// bottom left
	};
	
	/// <summary>
	/// Both triangles wind clockwise when seen from negative z, so they face a camera looking along
	/// +z.
	/// </summary>
	int[] triangles = {0, 1, 2, 0, 2, 3};
	
	
	void Awake () {
		meshFilter = GetComponent<MeshFilter>();
		
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = uv;
		
		meshFilter.mesh = mesh;
	}
}
