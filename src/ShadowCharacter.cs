/*
 * Each frame after movement, casts a ray 30 units down this object's local down axis and lays the
 * first child, used as a shadow, on whatever it hits, shrinking it with distance and tilting it on
 * slopes.
 */
using UnityEngine;

[System.Serializable]
public class ShadowCharacter : MonoBehaviour {

	private Transform sombra;
	private bool changeRotation;
	public bool follow;

	private CharacterController mController; 

	// Use this for initialization
	public void  Start () {
		sombra = transform.GetChild(0);
		if(follow) transform.parent = null;
		mController = (CharacterController) GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(CharacterController));
	}
	
	// Update is called once per frame
	public void  LateUpdate () {
		
		Vector3 topo = transform.position;
		Vector3 down = transform.up * (-1);

        // The ray only hits layers 0, 9, 19, 20 and 21.
        int mask = (1 << 0 | 1 << 9 | 1 << 19 | 1 << 20 | 1 << 21);// bit 9

		RaycastHit hit = new RaycastHit();				
		if( Physics.Raycast( topo , down , out hit , 30 , mask) ){

				sombra.localPosition = new Vector3(0 , 0,0);
				sombra.position = new Vector3(sombra.position.x , sombra.position.y - (hit.distance - 0.01f) , sombra.position.z);
            
			    // At distance 0.5 the scale is 1/1 + 0.5 = 1.5; at 9.5 it is 0.1 + 0.5 = 0.6,
			    // approaching 0.5 as height grows.
			    sombra.localScale = Vector3.one / (hit.distance+0.5f) + Vector3.one*0.5f;

                if(hit.normal != new Vector3(0,1,0))
				{
					sombra.forward = hit.normal;
					changeRotation = true;
				}
				else if(changeRotation)
				{
					sombra.forward = hit.normal;
					changeRotation = false;
				}
            
		}else{
				// With no hit, the shadow is pushed 100 units below the parent so it is not seen.
				sombra.localPosition = new Vector3(  sombra.localPosition.x, -100 ,  sombra.localPosition.z);

		}
		
	}
}
