/*
 * Applies layerZPosition as the renderer's sorting order once, at start.
 */
using UnityEngine;

public class LayerOrderScript : MonoBehaviour 
{
	public bool CanvasOrder;
	public int layerZPosition;


	// Use this for initialization
	void Start () 
	{
		this.gameObject.GetComponent<Renderer>().sortingOrder = layerZPosition;		
	}
}
