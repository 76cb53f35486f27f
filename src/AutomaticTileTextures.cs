using UnityEngine;

public class AutomaticTileTextures : MonoBehaviour {
	
	public Material material;

    void Start() 
    {
		// set the material of the plane
		renderer.material = material;
		
		// fit the plane x and y values properly for skew plane
		renderer.material.mainTextureScale = new Vector2(transform.lossyScale.z, transform.lossyScale.y);
    }
}
