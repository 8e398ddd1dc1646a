using UnityEngine;

public class TestDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Moves down 1 unit every frame, so the speed depends on frame rate.
        transform.position -= new Vector3(0, 1, 0);

	}
}
