/*
 * Creates copies of a GameObject at this transform's position and rotation, and reports each copy
 * through onSpawn. SpawnPrefab leaves its copy unparented and then destroys the spawner's own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class ObjectSpawner : MonoBehaviour {

    [System.Serializable]
    public class OnObjectSpawnEvent : UnityEvent<GameObject> { }
    public OnObjectSpawnEvent onSpawn;

    public GameObject prefab;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

    public void Spawn(GameObject obj)
    {
        GameObject temp = Instantiate(obj);
        temp.transform.position = transform.position;
        temp.transform.rotation = transform.rotation;
        // Parenting after placement keeps the copy at the spawner's world pose, and the copy then
        // moves and is destroyed along with the spawner.
        temp.transform.parent = transform;

        onSpawn.Invoke(temp);
    }

    public void SpawnPrefab()
    {
        GameObject temp = Instantiate(prefab);
        temp.transform.position = transform.position;
        temp.transform.rotation = transform.rotation;

        onSpawn.Invoke(temp);

        Destroy(gameObject);

    }

    IEnumerator kill()
    {
        for(float i = 1f; i > 0; i -= Time.deltaTime)
        {
            if(i <= 0)
            {
                Destroy(gameObject);
            }

            yield return null;

        }
    }
}
