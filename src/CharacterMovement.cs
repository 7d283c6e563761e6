/*
 * Drives a CharacterController from static input fields: while grounded it rebuilds horizontal
 * velocity and applies one queued jump, and gravity lowers the vertical speed every frame.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{

    public static float horizontal;
    public static bool jump;
    public float speed = 1.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    Vector3 moveDirection = Vector3.zero;

    void Update()
    {

        CharacterController controller = GetComponent<CharacterController>();

        if (controller.isGrounded)
        {
            moveDirection = new Vector3(horizontal, 0.0f, 0.0f);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            if (jump)
            {
                moveDirection.y = jumpSpeed;
                // Clearing the flag consumes the request, so one press yields one jump.
                jump = false;
            }
        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }
}
