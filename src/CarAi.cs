using UnityEngine;
using UnityEngine.AI;

public class CarAi : MonoBehaviour
{
	public Transform destination;
	public float distance;
	public static bool tkilledbool = false;
	NavMeshAgent agent;
	// Start is called before the first frame update
	void Start()
	{
		// Start needs an object tagged "dest" in the scene.
		destination = GameObject.FindGameObjectWithTag("dest").transform;
		agent = gameObject.GetComponent<NavMeshAgent>();
	}

	// Update is called once per frame
	void Update()
	{
		distance = Vector3.Distance(destination.position, transform.position);
		// Set again every frame so that a moving target is followed.
		agent.SetDestination(destination.position);
	}

}
