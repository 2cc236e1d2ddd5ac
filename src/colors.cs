/*
 * Colors the first five entries of objects blue, red, green, magenta and cyan in order, leaves any
 * later entries unchanged, then removes this component.
 */
using UnityEngine;

public class colors : MonoBehaviour {

    public GameObject[] objects;

    // Use this for initialization
    void Start () {

        for (int i = 0; i < objects.Length; i++)
        {
            if(i == 0)
            objects[i].GetComponent<MeshRenderer>().material.color = Color.blue;
            if (i == 1)
                objects[i].GetComponent<MeshRenderer>().material.color = Color.red;
            if (i == 2)
                objects[i].GetComponent<MeshRenderer>().material.color = Color.green;
            if (i == 3)
                objects[i].GetComponent<MeshRenderer>().material.color = Color.magenta;
            if (i == 4)
                objects[i].GetComponent<MeshRenderer>().material.color = Color.cyan;
        }

        Destroy(this);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
