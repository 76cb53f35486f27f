/*
 * Turns taps on purchase buttons into in-app purchase requests or a move to the next scene,
 * initialising the billing plugin at start and saving the player record after each tap that hits a
 * collider.
 */
using UnityEngine;
using GameObject = UnityEngine.GameObject;

public class IAP : MonoBehaviour
{

	LevelManagement levelManagement;

	// use this for initialization
	void Start ()
	{
		levelManagement = LevelManagement.Instance;

		// Start using the IAB, that is, contact google play
		IABAndroid.init ("YOUR_GOOGLE_PLAY_LICENSE_KEY"
				);
	}
	private void Update ()
	{
		TouchPhaseEnum touchPhaseEnum;
		if(TouchManager.GetTouchPhase(0, out touchPhaseEnum)) {
			switch(touchPhaseEnum) {
			case TouchPhaseEnum.BEGAN:
				Ray ray = Camera.main.ScreenPointToRay(TouchManager.getPosition);
				RaycastHit raycastHit;
				if (Physics.Raycast (ray, out raycastHit)) {
					switch(raycastHit.collider.gameObject.name) {
					case "PurchaseIAPBuyLevel":
						Debug.Log("iap plane");
						IABAndroid.purchaseProduct("purchase_level");
						break;
					case "PurchaseIAPBuyWholeWorld":
						IABAndroid.purchaseProduct("purchase_whole_world_1");
						break;
					case "PurchaseNextLevelButton":
						// Requests the scene whose build index follows the current one.
						AutoFade.LoadLevel(Application.loadedLevel + 1, 0.5f, 0.5f, Color.black);
						break;
					}							
					// Runs for any hit collider, even names not matched above.
					levelManagement.LevelPersistance.SaveLevel();
				}
				break;
			}
		}
	}
}
