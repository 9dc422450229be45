/*
 * Builds a one-quad mesh showing a single cell of a sprite sheet and sets the renderer's material
 * to the one paired with the current language. Start builds the mesh first, then disables the
 * component if there are no pairings, otherwise picks a language and applies its material. Update
 * polls LanguageManager each frame and reapplies the material when the language changes. Revise
 * can be called again after changing index, pivot or sheet size, and it refills the same Mesh.
 */
using UnityEngine;
using System.Collections.Generic;

public class SheetWidget : MonoBehaviour {
	private SystemLanguage selectedLanguage;
	private Mesh mesh; // made once and refilled by each Revise

	[System.Serializable]
	public class Pairing {
		public SystemLanguage language;
		public Material material;
	}
	public List<Pairing> pairings;
	
	public int index;
	
	public int sheetWidth = 2;
	public int sheetHeight = 8;

	public enum Pivot {
		Center,
		UpperLeft
	}
	public Pivot pivot;
	
	private void Start() {
		Revise();

		if (pairings.Count == 0) {
			Debug.Log(string.Concat("SheetWidth '", gameObject.name, "' has no materials"));
			enabled = false;
			return;
		}
		
		if (LanguageManager.instance != null)
			selectedLanguage = LanguageManager.instance.currentLanguage;
		else
			selectedLanguage = pairings[0].language;
		
		ReviseMaterial();
	}
	
	private void ReviseMaterial() {
		// The list is non-empty here, since Start disables the component otherwise. An unmatched
		// language falls back to the first pairing.
		Pairing pair = pairings[0];
		foreach (Pairing p in pairings)
			if (p.language == selectedLanguage) {
				pair = p;
				break;
			}

		renderer.sharedMaterials = new [] { pair.material };
	}
	
	public void Update() {
		if (LanguageManager.instance != null && LanguageManager.instance.currentLanguage != selectedLanguage) {
			selectedLanguage = LanguageManager.instance.currentLanguage;
			ReviseMaterial();
		}
	}
	
	public void Revise(bool reviseCollider = false) {
		if (renderer == null)
			gameObject.AddComponent<MeshRenderer>();
		
		// This keeps the cell's aspect on a square texture with a quad one unit wide; for the
		// default 2 by 8 sheet the height is -0.25, so the quad hangs down from y = 0.
		var height = -sheetWidth / (float)sheetHeight;
		
		// vertices, UVs, and normals
		var vertices = new [] 	{ new Vector3(0, 0, 0), 
								  new Vector3(1, 0, 0), // width
								  new Vector3(1, height, 0), 
								  new Vector3(0, height, 0) };
		
		if (pivot != Pivot.UpperLeft) {
			var offset = Vector3.zero;
			if (pivot == Pivot.Center)
				offset = new Vector3(-0.5f, height * -0.5f, 0);
		
			for (var i = 0; i < vertices.Length; i++)
				vertices[i] += offset;
		}
			
		// Cells are numbered row by row from the top left: index 5 on a 2-wide sheet is column 1,
		// row 2, giving u from 0.5 to 1 and v from 0.75 down to 0.625.
		var x = index % sheetWidth;
		var y = index / sheetWidth;
		
		var sheetWidthF = 1 / (float)sheetWidth;
		var sheetHeightF = 1 / (float)sheetHeight;
		
		var ox = x * sheetWidthF;
		var oy = y * sheetHeightF;
		
		var uvs = new [] 	{ new Vector2(ox, 1 - oy), 
							  new Vector2(ox + sheetWidthF, 1 - oy),  
							  new Vector2(ox + sheetWidthF, 1 - (oy + sheetHeightF)),
							  new Vector2(ox, 1 - (oy + sheetHeightF)) };
		var normals = new [] 	{ Vector3.forward, 
								  Vector3.forward, 
								  Vector3.forward, 
								  Vector3.forward };
		var triangles = new [] { 0, 1, 2,  0, 2, 3 };

		var filter = GetComponent<MeshFilter>();
		if (filter == null)
			filter = gameObject.AddComponent<MeshFilter>();
		
		if (mesh == null)
			mesh = new Mesh();
		filter.sharedMesh = mesh;

		mesh.vertices = vertices;
		mesh.uv = uvs;
		mesh.normals = normals;
		mesh.SetTriangles(triangles, 0);

		// The old collider is replaced so that the new BoxCollider sizes itself to the refilled
		// mesh.
		if (reviseCollider) {
			if (collider != null)
				DestroyImmediate(collider);

			gameObject.AddComponent<BoxCollider>();
		}
	}
}
