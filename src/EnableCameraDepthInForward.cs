/*
 * Turns on the camera's depth texture at Start, but only when no depth texture mode is already
 * set.
 */
using UnityEngine;
[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour {

    void Start(){
        Set();
    }

    void Set(){
        if (GetComponent<Camera>().depthTextureMode == 0){
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
        }
    }
}
