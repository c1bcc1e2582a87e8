/*
 * Spins the child named Blades 20 degrees about its local Y axis each frame, after Start looks it
 * up.
 */
using System;
using UnityEngine;

[Serializable]
public class HelicopterFanMove : MonoBehaviour
{
    private Transform Blades;
    public float timeToDie;

    public virtual void Start() => this.Blades = this.transform.FindChild("Blades");
    public virtual void Update() => this.RotateBlades();
    /// <summary>
    /// The step is fixed per frame rather than scaled by time, so spin speed follows the frame
    /// rate.
    /// </summary>
    public virtual void RotateBlades() => this.Blades.Rotate(0, 20, 0);

    public virtual void Main()
    {
    }
}
