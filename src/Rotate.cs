/*
 * Each frame, the Vertical and Horizontal axes turn the object and the Brag axis moves it forward.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    private Transform trans;

    void Start()
    {
        trans = GetComponent<Transform>();
    }

    void Update()
    {
        trans.Rotate(Input.GetAxis("Vertical"), Input.GetAxis("Horizontal"), 0.0f);
        trans.position += transform.forward * Input.GetAxis("Brag");
    }
}
