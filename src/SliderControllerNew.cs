using UnityEngine;

public class SliderControllerNew : MonoBehaviour {
	public float maxLeft;
	public bool isReady;
	public GameObject Slider;	// holds the level tiles
}
