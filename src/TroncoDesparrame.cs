/*
 * Plays its sound and drives its rigidbody at a constant speed after a short settling delay, until
 * it hits layer 8 or 9.
 */
using UnityEngine;

[System.Serializable]
public class TroncoDesparrame : MonoBehaviour
{

	private int wait = 0;
	private bool applyForce = true;
	private Transform foxRunnerNode;
	private FoxfRunner foxRunner;
	private CharacterController controller;
	public virtual void Start ()
	{
		((AudioSource)transform.GetComponent (typeof(AudioSource))).Play ();
		// This setting is global, so it affects every object on layers 9 and 17, not just this
		// one.
		Physics.IgnoreLayerCollision (9, 17, true);

		foxRunnerNode = GameObject.FindWithTag ("FoxTag").transform;
		foxRunner = (FoxfRunner)foxRunnerNode.GetComponent (typeof(FoxfRunner));
		controller = (CharacterController)foxRunnerNode.Find ("Collision_Node").GetComponent (typeof(CharacterController));
	}

	public virtual void FixedUpdate ()
	{
		//Para que le de tiempo a caer y no salga volando
		if (wait < 10)
			wait++;
		else if (applyForce) {
			Vector3 thisVelocity = transform.rigidbody.velocity;
			thisVelocity.Normalize ();
			// Normalizing keeps the direction and drops the speed. With a fixed step of 0.02, the
			// speed becomes 300 × 0.02 = 6 units per second.
			transform.rigidbody.velocity = thisVelocity * 300 * Time.deltaTime;
		}
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer == 8 || collision.gameObject.layer == 9) {

			applyForce = false;
			rigidbody.Sleep ();
			// The rigidbody is put to sleep and forcing stops for good, since applyForce is never
			// set back to true.
			foxRunner.placaje = true;
		}
	}
}
