/*
 * On contact from a layer 8 collider, this clears attack when the fox runner has escudo; otherwise
 * it flags a tackle and sets the runner's jump velocity to -2.
 */
using UnityEngine;

[System.Serializable]
public class CapsuleEnemyUNL1 : MonoBehaviour
{
    FoxfRunner foxRunner;	
	public bool attack = true;

	
	public void  Start ()
	{
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));    
	}

	public void OnTriggerEnter(Collider other) 
	{	
		if(other.gameObject.layer == 8)
		{
			// attack stays false afterwards, because nothing here sets it back to true.
			if(foxRunner.escudo)
				attack = false;
			else
			{
				foxRunner.placaje = true;
				foxRunner.isChoqueMalo1 = true;
				foxRunner.velocityJump = -2;
			}
		}
    }
}
