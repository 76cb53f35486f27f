/*
 * Moves the two social icons to fixed positions when something enters this object's trigger. The
 * Facebook icon eases there over two seconds. Its completion callback freezes it and snaps its
 * rotation, then places the Twitter icon at once, whose own callback freezes it in turn.
 */
using UnityEngine;

public class MoveSocialIcons : MonoBehaviour {

    public GameObject FacebookIcon;
    public GameObject TwitterIcon;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter()
    {
        Debug.Log("collider name" + collider.name);
        // A missing Facebook reference skips the whole sequence, Twitter included.
        if (FacebookIcon)
        {
            iTween.MoveTo(FacebookIcon, iTween.Hash("position", new Vector3(-7.203333f, -2.241376f, -0.8390234f), "time", 2f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "postMoveFacebook", "oncompletetarget", this.gameObject));
        }
    }

    void postMoveFacebook()
    {
        FacebookIcon.rigidbody.isKinematic = true;
        iTween.RotateTo(FacebookIcon, iTween.Hash("x", 90, "y", 0, "z", 0, "time", 0));
        iTween.MoveTo(TwitterIcon, iTween.Hash("position", new Vector3(-5.118918f, -2.241376f, -0.8390234f), "time", 0f, "oncomplete", "postMoveTwitter", "oncompletetarget", this.gameObject));
    }

    void postMoveTwitter()
    {
        TwitterIcon.rigidbody.isKinematic = true;
        iTween.RotateTo(TwitterIcon, iTween.Hash("x", 90, "y", 0, "z", 0, "time", 0));
    }
}
