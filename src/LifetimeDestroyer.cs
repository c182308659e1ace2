/*
 * Destroys its GameObject once lifeTime seconds of scaled game time have passed.
 */
using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour {

    public float lifeTime = 1f;
	void Start () 
    {
	
	}
	
	void Update () 
    {
        lifeTime -= Time.deltaTime;

        if (lifeTime <= 0f)
        {
            Destroy (gameObject);    
        }
	}
}
