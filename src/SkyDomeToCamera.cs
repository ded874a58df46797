/*
 * Keeps this object on the main camera's position after each frame's updates, finding the camera
 * once it exists.
 */
using UnityEngine;

public class SkyDomeToCamera : MonoBehaviour
{

    private Transform _trans, _camTrans;

    void Awake ()
    {
        _trans = transform;
    }
	
	void LateUpdate ()
    {
        if (_camTrans == null && Camera.main != null)
            _camTrans = Camera.main.transform;
            
            if (_camTrans != null)
            _trans.position = _camTrans.position;
        
	}
}
