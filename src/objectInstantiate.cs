/*
 * Repeatedly spawns copies of obj, one every outTime seconds of real time. Each copy is pushed by
 * a random relative force and given a fixed spin about its local Y axis.
 */
using UnityEngine;

[System.Serializable]
public class objectInstantiate : MonoBehaviour {

	public GameObject obj;
	public float outTime = 0.5f;
	float outTimes;
	
	public void Start () {
		// Uses real time, so the spawn interval is not affected by Time.timeScale.
		outTimes =outTime + Time.realtimeSinceStartup;
	}
	
	public void Update () {
		if (Time.realtimeSinceStartup < outTimes)
		{
			return;
		}
		outTimes = outTime + Time.realtimeSinceStartup;
		
		GameObject go = (GameObject)Instantiate(obj);
		var r = go.GetComponent<Rigidbody>();
		// The integer form of Random.Range excludes the upper bound, so each force component is
		// between -100 and 99.
		var f = new Vector3(Random.Range(-100,100),Random.Range(-100,100),Random.Range(-100,100));
		r.AddRelativeForce(f);
		r.AddRelativeTorque(0,100,0);
	}
}
