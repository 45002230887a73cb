/*
 * When an object on layer 8 enters, checks the CharacterController on the runner's Collision_Node.
 * If it is airborne, the collider of the parent's TelaArana child becomes a trigger; otherwise the
 * runner's placaje flag is set.
 */
using UnityEngine;

[System.Serializable]
public class TriggerTelarana : MonoBehaviour
{

	private Transform telarana;
	private Transform foxRunnerNode;
	private FoxfRunner foxRunner;
	private CharacterController controller;
	
	public virtual void Start ()
	{
		telarana = transform.parent.Find ("TelaArana");

		foxRunnerNode = GameObject.FindWithTag ("FoxTag").transform;
		foxRunner = (FoxfRunner)foxRunnerNode.GetComponent (typeof(FoxfRunner));
		controller = (CharacterController)foxRunnerNode.Find ("Collision_Node").GetComponent (typeof(CharacterController));
	}



	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.layer == 8) {

			if (!controller.isGrounded) {
				telarana.collider.isTrigger = true;
			} else {
				foxRunner.placaje = true;
			}

		}
	}
}
