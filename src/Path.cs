/*
 * Draws the path in the Scene view. Each child transform is a node, and the nodes are joined by
 * lines in hierarchy order and closed back to the first. A large wire sphere marks each node.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path : MonoBehaviour {
	public Color lineColor;
	private List<Transform> nodes = new List<Transform>();

	void OnDrawGizmos() {
		Gizmos.color = lineColor;

		// GetComponentsInChildren includes this object's own transform, which is filtered out so
		// only descendants count as nodes.
		Transform[] pathTransforms = GetComponentsInChildren<Transform>();
		nodes = new List<Transform>();

		for(int i = 0; i < pathTransforms.Length; i++) {
			if(pathTransforms[i] != transform) {
				nodes.Add(pathTransforms[i]);
			}
		}

		for(int i = 0; i < nodes.Count; i++) {
			Vector3 currNode = nodes[i].position;
			Vector3 previousNode = Vector3.zero;

				if(i > 0) {
					previousNode = nodes[i-1].position;
				} else if(i == 0 && nodes.Count > 1) {
					previousNode = nodes[nodes.Count-1].position;
				}
				Gizmos.DrawLine(previousNode, currNode);
				Gizmos.DrawWireSphere(currNode, 2000.8f);


		}
	}
}
