/*
 * Waits for the giant's spawn message, then on the R key creates a navigating unit at the grid
 * node nearest the giant. The unit is made only if a neighbouring node lies within nodeRange of
 * the giant. It is made at most once, because Update acts only while the navigator field is empty.
 * OnDestroy removes the listener only if Start added it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivateOnGiantInRange : MonoBehaviour
{
	public GridNavigator navigator;
	public int nodeRange;
	private GiantFollowCurve giant;
	private bool subscribed = false;

    void Start()
    {
    	Messenger<GameObject>.AddListener("OnGiantSpawned", OnGiantSpawned);
    	subscribed = true;
    }

    void OnGiantSpawned(GameObject giant)
    {
    	this.giant = giant.GetComponent<GiantFollowCurve>();
    }

    void OnDestroy()
    {
    	if(subscribed)
			Messenger<GameObject>.RemoveListener("OnGiantSpawned", OnGiantSpawned);
    }

    void Update()
    {
    	if(giant == null)
    		return;

		if(Input.GetKeyDown(KeyCode.R) && navigator == null)
		{
			ActivateNavigator();
		}
    }

    void ActivateNavigator()
    {
		Node node = GridNavigator.grid.GetClosestNode(giant.transform.position);
		// A giant at progress 0 or above looks at connection 0, otherwise at connection 1. If that
		// neighbour is a null node (isNull), the next index is used instead. Example: progress 2
		// picks connection 0, or 1 if 0 leads nowhere.
		Node center = node.connections[giant.progress >= 0 ? 0 : 1].current.isNull ? node.connections[(giant.progress >= 0 ? 0 : 1) + 1].current : node.connections[giant.progress >= 0 ? 0 : 1].current;
		
		if(Vector3.Distance(center.position, giant.transform.position) > nodeRange)
			return;
		
		GameObject g = new GameObject("NAV" + node.connections[0].target);
		g.transform.position = node.position;
		g.transform.localScale = Vector3.one * 5f;

		navigator = g.AddComponent<GridNavigator>();
		navigator.startingTargets = node.connections[giant.progress >= 0 ? 0 : 1].current.isNull ? node.connections[(giant.progress >= 0 ? 0 : 1) + 1].current.connections : node.connections[giant.progress >= 0 ? 0 : 1].current.connections;
		navigator.behaviour = g.AddComponent<RandomGridBehaviour>();
		navigator.Initialize(node, giant.prevSegment.useEast ? Grid.Side.East : Grid.Side.West);
		navigator.minSpeed = 5f;
		navigator.maxSpeed = 10f;
    }
}
