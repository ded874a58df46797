using UnityEngine;

public class PlaceInViewport : MonoBehaviour
{
    public Camera camera; //set in script in the editor
    public string element = "ElementName";
    public Mesh mesh;

    private Transform trans;
    private void Awake()
    {
        trans = GetComponent<Transform>();
    }
    // Update is called once per frame
    void Update()
    {
        // Finds the named element's screen box each frame so this object follows it.
        Rect r = GameObjectGUIExt.GetGameObjectGUIBox(element, camera, mesh);
        Vector2 p = r.center;
        // Shifts from screen pixels with origin at a corner to an offset from the screen centre: x
        // 600 on an 800 wide screen becomes 200.
        p.x -= Screen.width /2;
        p.y -= Screen.height /2;
        trans.localPosition = p;
    }
}
