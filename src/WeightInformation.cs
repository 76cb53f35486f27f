/*
 * Shows a floating weight label that rises, fades and then destroys itself. A caller sets the
 * start position and weight, may scale the label, then calls enableDrawing. The next Update writes
 * the text and starts a two-second iTween move up by upHeight, whose completion chains to fadeout
 * and then to destroy.
 */
using UnityEngine;

public class WeightInformation : MonoBehaviour {

	private static int WEIGHT_FACTOR = 50;
	private static int MINIMUM_WEIGHT_FOR_SCALING = 40;
	private static int MAXIMUM_WEIGHT_FOR_SCALING = 90;

	private bool startDrawing = false;
	private Vector3 startPosition;
	private float upHeight = 1;
	private float weight;
	private TextMesh ScoreText;

	void Awake()
    {
		ScoreText = this.gameObject.transform.FindChild("ScoreMeshText").gameObject.GetComponent<TextMesh>();
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared right away so the text and tween are started only once per
		// enableDrawing call.
		if(startDrawing){
			ScoreText.text = weight +"kg"; 
			// fadeout and destroy are reached only through iTween's oncomplete method names, so
			// renaming them breaks the chain.
			iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(startPosition.x, startPosition.y + upHeight, startPosition.z), "time", 2.0f, "oncomplete", "fadeout", "oncompletetarget", this.gameObject));
			startDrawing = false;
		}
	}

	void fadeout(){
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.0f, "time", 1.0f, "oncomplete", "destroy", "oncompletetarget", this.gameObject));
	}

	void destroy(){
		Destroy(this.gameObject);
	}

	public void setPosition(Vector3 startPosition){
		this.startPosition = startPosition;
	}

	public void setWeight(float weight){
		this.weight = weight;
	}

	public void enableDrawing(){
		startDrawing = true;
	}

	/// <summary>
	/// Multiplies the current scale, so repeated calls compound. Weight is clamped to the 40 to 90
	/// range and divided by 50: 20 gives 0.8, 60 gives 1.2 and 120 gives 1.8.
	/// </summary>
	public void setScale(){
		if(weight < MINIMUM_WEIGHT_FOR_SCALING)
		{
			this.gameObject.transform.localScale = this.gameObject.transform.localScale * MINIMUM_WEIGHT_FOR_SCALING / WEIGHT_FACTOR;
		}

		if(weight > MAXIMUM_WEIGHT_FOR_SCALING)
		{
			this.gameObject.transform.localScale = this.gameObject.transform.localScale * MAXIMUM_WEIGHT_FOR_SCALING / WEIGHT_FACTOR;
		}

		if(weight <= MAXIMUM_WEIGHT_FOR_SCALING && weight >= MINIMUM_WEIGHT_FOR_SCALING)
		{
			this.gameObject.transform.localScale = this.gameObject.transform.localScale * weight / WEIGHT_FACTOR;
		}
	}
}
