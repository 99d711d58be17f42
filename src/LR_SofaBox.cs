/*
 * At startup, pins Left and Right to the screen's left and right edges using the orthographic
 * camera's half width.
 */
using UnityEngine;

public class LR_SofaBox : SCGameBase {

    public GameObject Left;
    public GameObject Right;

	void Start () {
        float length = Camera.main.aspect * Camera.main.orthographicSize;
        Left.transform.position = new Vector3(-length, 0.0f, 0.0f);
        Right.transform.position = new Vector3(length, 0.0f, 0.0f);
	}
	
}
