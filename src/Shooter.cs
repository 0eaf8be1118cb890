/*
 * Turns an enemy toward the object named ShooterTarget, keeping the turn on the horizontal plane.
 * Once the target is within MyRange, it plays its animation every three seconds. Each playback
 * fires one physics bullet from SpawnPoint when the Shoot clip passes 1.2 seconds.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {
	public Transform SpawnPoint;
	bool Shooted;
	public Transform Target;
	private GameObject Bullet;
	public GameObject FireEffect;
	private Vector3 Direction;
	public float MyRange = 20.0f;
	private Vector3 TargetPosition;
	public bool ImAcctive;
	public bool ShootTrigger;
	private Vector3 LookAtMe;

	void Start () {
		ImAcctive = false;
	}

	void Update () {
	if(ShootTrigger)
	{
		// Clearing the trigger right after scheduling stops the repeating call from being added
		// again on later frames.
		InvokeRepeating("PlayShootAnim",0f,3f);
		ShootTrigger = false;
	}

	if(GameObject.Find("ShooterTarget").name=="ShooterTarget" && Target==null)
	{
		Target = GameObject.Find("ShooterTarget").transform;
		TargetPosition = Target.position;
		TargetPosition.y = transform.position.y;
	}
	// ImAcctive latches true and is never reset here, so the shooting schedule is started only
	// once.
	if(Vector3.Distance(transform.position,Target.position)<MyRange && !ImAcctive)
	{
		ImAcctive = true;
		ShootTrigger = true;	
	}
	
		LookAtMe = Target.position;
		LookAtMe = new Vector3(Target.position.x,transform.position.y,Target.position.z);
		transform.LookAt(LookAtMe);
		if(GetComponent<Animation>().IsPlaying("Shoot"))
		{
			// Shooted limits firing to once per playback. It clears only when the clip time falls
			// back under 1.0, which happens on the next play.
			if(GetComponent<Animation>()["Shoot"].time>1.2 && !Shooted)
			{
				ShootNow();
			}

			if(GetComponent<Animation>()["Shoot"].time<1.0f)
			{
				Shooted=false;
			}
		}
	}

	void ShootNow()
	{
		Target = GameObject.Find("ShooterTarget").transform;

		Debug.Log("Distance_"+Vector3.Distance(transform.position,Target.position));

	
		Debug.Log("Shooted");
		Direction = Target.transform.position - SpawnPoint.transform.position;
		Direction.Normalize();
		Bullet = Instantiate (Resources.Load("Bullet"))as GameObject;
		Bullet.transform.position = SpawnPoint.transform.position;
		Bullet.GetComponent<Rigidbody>().isKinematic = false;
		Shooted = true;
		// Direction is unit length, so every bullet gets the same 2000 force whatever the
		// distance.
		Bullet.GetComponent<Rigidbody>().AddForce(Direction*2000.0f);
		Invoke("DestroyBullet",1.0f);
	}

	void PlayShootAnim()
	{
		if(ImAcctive)
		{
		GetComponent<Animation>().Play();
		}
	}

	void DestroyBullet()
	{
		Destroy(Bullet);
	}
}
