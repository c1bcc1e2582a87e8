/*
 * Destroys its GameObject destroyTime seconds after Start, five by default.
 */
using UnityEngine;

[System.Serializable]
public  class SM_destroyThisTimed :MonoBehaviour 
{
 	public float destroyTime = 5;

 	
 	public void  Start ()
	{ 
		Destroy(gameObject, destroyTime); 
    } 
    public void Update()
    { 
 	}

    void Main() { }

}
