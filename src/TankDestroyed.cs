/*
 * Holds two body objects and a material for a destroyed tank; it has no behaviour of its own.
 */
using UnityEngine;
[System.Serializable]
public  class TankDestroyed :MonoBehaviour 
{
    public GameObject body_1;
    public GameObject body_2;
    public Material mat;
   
    void Main(){}
}
