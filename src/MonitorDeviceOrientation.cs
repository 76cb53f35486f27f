using UnityEngine;
using System.Collections;

public class MonitorDeviceOrientation : MonoBehaviour {


    #if UNITY_IPHONE
        void Start() {
            StartCoroutine(LogStatus());
        }
    IEnumerator LogStatus()
    {
        while (true)
        {
            if (iPhone.generation == iPhoneGeneration.iPad1Gen)
            {
                Debug.Log("iPhone.generation is iPad1Gen");
            }
            else if (iPhone.generation == iPhoneGeneration.iPhone3GS)
            {
                Debug.Log("iPhone.generation is iPhone3GS");
            }
            yield return new WaitForSeconds(2);
        }
    }
    #endif
}
