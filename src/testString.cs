/*
 * Builds a sample balance line, then pulls the amount back out by splitting on spaces and taking
 * the seventh token.
 */
using UnityEngine;

public class testString : MonoBehaviour {

	
	void Start () {
	
	
		string robotDetail = string.Format("<W3iBalance> id: {0}, externalCurrencyId: {1}, amount: {2}, displayName: {3}",
											21,
											4321, 
											432,
										543);
		
		Debug.Log(robotDetail);
		
		int totalAmount = 0;
		
		string[] details = robotDetail.Split(' ');
		if(details.Length >= 6)
		{
			// Token 6 is "432,", and removing the comma leaves 432.
			string tempAmount = details[6];
			tempAmount = tempAmount.Replace(",",string.Empty);
			totalAmount = System.Convert.ToInt32(tempAmount);
		}
		
		Debug.Log(totalAmount);
	}
	
	void Update () {
	
	}
}
