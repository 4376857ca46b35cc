/*
 * Draws a path in the Scene view from this object's direct children: each gizmo pass rebuilds
 * path_objs in hierarchy order and joins consecutive points with a line in raycolor.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gizmopathscript : MonoBehaviour {
    Transform pathRoot;
    public Color raycolor = Color.blue;
    public List<Transform> path_objs = new List<Transform>();
   
    void OnDrawGizmos()
    {
        Gizmos.color = raycolor;
        pathRoot =GetComponentInChildren<Transform>();

        path_objs.Clear();

        foreach(Transform path_object in pathRoot)
        {
           
          
            if (path_object != transform)
            {
                path_objs.Add(path_object);
            }

        }

        // From the second point on, each point gets a wire sphere of radius 0.3. Children A, B and
        // C give lines A–B and B–C, and spheres at B and C.
        for (int i = 0; i <= path_objs.Count - 1; i++)
        {
            Vector3 pos = path_objs[i].position;
            if (i > 0)
            {
                Vector3 prevpos = path_objs[i - 1].position;
                Gizmos.DrawLine(prevpos, pos);
                Gizmos.DrawWireSphere(pos, 0.3f);
            }
        
           
        }


        
    }


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
