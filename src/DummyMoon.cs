using UnityEngine;

public class DummyMoon : MonoBehaviour
{
	public DummyMoon ()
	{
	}	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}	
}
