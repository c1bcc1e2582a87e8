/*
 * Moves a CharacterController every physics step from the horizontal and vertical input axes,
 * allowing steering and jumping only while the previous move reported contact below.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    Vector3 moveDirection = Vector3.zero;
    bool grounded = false;

    public void FixedUpdate()
    {
        // In the air no input is read, so the last horizontal velocity carries on and only gravity
        // changes it.
        if (grounded)
        {
            // Read the movement input relative to the character's facing
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            if (Input.GetButton("Jump"))
            {
                moveDirection.y = jumpSpeed;
            }
        }

        // Gravity is also applied on the ground, so every move pushes down and keeps the Below
        // flag set; with gravity 20 and a 0.02 s step, y drops by 0.4 per step.
        moveDirection.y -= gravity * Time.deltaTime;

        CharacterController controller = GetComponent<CharacterController>();
        CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
        grounded = (flags & CollisionFlags.Below) != 0;
    }

    void Main() { }
}
