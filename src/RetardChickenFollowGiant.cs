/*
 * Each frame turns this object toward the Giant's facing, with up taken from the ground hit by a
 * 10-unit ray cast down from one unit ahead, or the Giant's up when nothing is hit.
 */
using UnityEngine;

public class RetardChickenFollowGiant : MonoBehaviour
{
    Transform giantTrans;
    Transform _trans;
    public float speed;
    public LayerMask mask;

    void Awake()
    {
        giantTrans = GameObject.Find("Giant").transform;
        _trans = GetComponent<Transform>();
    }
    
    void Update()
    {
        Vector3 dir = giantTrans.forward;
        Vector3 norm = giantTrans.up;

        RaycastHit hit;
        if(Physics.Raycast(new Ray(_trans.position + dir, -norm), out hit, 10, mask))
        {
            norm = hit.normal;
        }
        Quaternion rot = Quaternion.LookRotation(dir, norm);
        _trans.rotation = Quaternion.Lerp(_trans.rotation, rot, speed * Time.deltaTime);
    }
}
