using UnityEngine;

public class HeapExpander : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Allocates about 8 MB in 8 KB blocks, drops it and collects, so the heap has already
		// grown before play.
		byte[][] garbage = new byte[1024][];
		for (int g = 0; g < garbage.Length; g++) {
			garbage[g] = new byte[8192];
		}
		garbage = null;
		System.GC.Collect();
		Destroy(gameObject); // one-time deal
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
