using UnityEngine;

public class Hell : MonoBehaviour
{
	
public GameObject FailedPanel;
/// <summary>
/// Static, so Start resets it for each scene load; it is separate from FailLevelGUI.failed.
/// </summary>
public static bool failed;
	
	void Start()
	{
		failed = false;
		Debug.Log("aaaaaaaaaaaaaaaa" + gameObject.name);
	}
	
	// when the main sphere or bonus goals or coins or bars(should be the object before hell) enters into this script's game object, then remove that
	// particular game object
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.name.Equals("MainSphere") || other.gameObject.tag.Equals("goal"))
		{
			Destroy(other.gameObject);
			// A ball lost after the level has succeeded does not fail it.
			if(!SucceedLevelGUI.succeeded)
			{
				// if level is not succeeded, the level is failed and show failed panel
				failed = true;
				// ignoretimescale keeps the panel moving even if time is paused.
				iTween.MoveTo(FailedPanel, iTween.Hash("position", new Vector3(FailedPanel.transform.position.x, 6.705817f, FailedPanel.transform.position.z), "time", 1.5f, "easetype", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
			}
		}
		else if(other.gameObject.tag == "drawnLine")
		{
			// The tag sits on a child segment, so the parent is destroyed to remove the whole
			// line.
			Destroy(other.transform.parent.gameObject);
		}
		else
		{
			// Every other object entering is destroyed too.
			Destroy(other.gameObject);
		}
	}
	
	
}
