/*
 * Button handlers that forward straight to AdsManager native ad calls and keep no state of their
 * own.
 */
using UnityEngine;

public class demoTest : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
	}
	
public void NativeLarge(){


        AdsManager.Instance.nativeadd();
 }
	
public void NativeSmall(){


	AdsManager.Instance.ShownativeaddsmallTopLeft();
}
	
}
