/*
 * Moves the assigned renderer onto the Effect sorting layer at start.
 */
using UnityEngine;

public class ChangerRendererOrder : MonoBehaviour {

	public Renderer render;
	
	void Start(){
		render.sortingLayerName = "Effect";
	}
}
