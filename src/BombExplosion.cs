using UnityEngine;

public class BombExplosion : MonoBehaviour 
{
	
	private PackedSprite packedSprite;
	public GameObject Explode;

	void OnTriggerEnter (Collider hit) 
	{
		Debug.Log("on trigger enter" + hit.rigidbody);
		// Only a rigidbody named exactly "MainSphere" sets off the bomb.
		if(hit.rigidbody && hit.rigidbody.name.Equals("MainSphere"))
		{
			// add explosion force to the main sphere if main sphere enters into the bomb explosion range
			// and also destroy the box which bomb is fixed inside it
			packedSprite = (Instantiate(Explode, gameObject.transform.position, Quaternion.Euler(270, 0, 0)) as GameObject).GetComponent("PackedSprite") as PackedSprite;
			packedSprite.PlayAnim("Explode");
			// Radius 0 applies the full force regardless of distance.
			hit.rigidbody.AddExplosionForce(1500, transform.position, 0, 0);
			// The bomb must be a child of its box; destroying the parent also removes this bomb.
			Destroy(transform.parent.gameObject);
		}
	}
	
	void Update () 
	{
		
	}
	
}
