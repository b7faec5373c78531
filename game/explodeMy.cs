/*
 * Breaks a car apart when the player hits this object. The object in a and every object in tires
 * are unparented, given gravity rigidbodies and pushed by the player's velocity. An explosion
 * object is shown, CarDestroy.check on a is set and this GameObject is switched off. Update moves
 * the explosion to a whenever a has a Rigidbody.
 */
using UnityEngine;

public class explodeMy : MonoBehaviour {

	public GameObject a;
	public GameObject bss;
	public GameObject[] tires;
	public GameObject explosion;
	public bool onceforall;

	void Start()
	{
		onceforall = true;
	}

	void Update()
	{
		if(a.GetComponent<Rigidbody>()!=null)
		{
			explosion.transform.position = a.transform.position;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		Explode(other);
	}

	public void Explode(Collision other)
	{
		// Only the player's hit breaks the prop, once; other collisions leave it ready.
		if(onceforall == true)
		{
			if(other.gameObject.tag == "player")
			{
				onceforall = false;
				explosion.SetActive(true);
				a.AddComponent<BoxCollider>();
				a.GetComponent<Collider>().isTrigger = false;
				a.transform.parent = null;
				a.AddComponent<Rigidbody>();
				a.GetComponent<Rigidbody>().useGravity=true;
				a.GetComponent<Rigidbody>().mass = 1000;
				// VelocityChange ignores the 1000 mass, so a gains the player's velocity vector,
				// applied along a's own local axes.
				a.GetComponent<Rigidbody>().AddRelativeForce(other.gameObject.GetComponent<Rigidbody>().velocity,ForceMode.VelocityChange);
				Random.seed =( int)System.DateTime.Now.Ticks; 
				foreach(GameObject obj in tires)
				{
					obj.transform.parent = null;
					obj.AddComponent<Rigidbody>();
					obj.GetComponent<Rigidbody>().useGravity=true;
					// The int overload of Random.Range excludes the upper bound, so each tire mass
					// is 700 to 799.
					obj.GetComponent<Rigidbody>().mass=Random.Range(700,800);
					obj.GetComponent<Rigidbody>().AddRelativeForce(other.gameObject.GetComponent<Rigidbody>().velocity,ForceMode.VelocityChange);
					obj.AddComponent<WheelCollider>();
				}
				a.GetComponent<CarDestroy>().check = true;
				gameObject.SetActive(false);
			}
		}
	}
}
