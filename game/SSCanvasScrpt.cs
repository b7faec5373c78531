using UnityEngine;
using System.Collections.Generic;

public class SSCanvasScrpt : MonoBehaviour {

    List<DepthUIScript> panels = new List<DepthUIScript>();

    public void AddToCanvas(GameObject panel)
    {
        panels.Add(panel.GetComponent<DepthUIScript>());
    }

	void Update ()
    {
        // Lowest depth first: the nearest car's panel (the largest depth) is the last child, drawn
        // over the others.
        panels.Sort((p, q) => p.depth.CompareTo(q.depth));
        for (int i = 0; i < panels.Count; i++)
        {
            panels[i].transform.SetSiblingIndex(i);
        }
	}
}
