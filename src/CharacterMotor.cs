using UnityEngine;

/// <summary>
/// Moves the player through its CharacterController. FPSInputController sets inputMoveDirection
/// and inputJump every frame; a jump only starts on the ground, and gravity brings it back down.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;

	public float walkSpeed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;

	private float verticalSpeed;

	void Update ()
	{
		CharacterController controller = GetComponent<CharacterController>();

		if (controller.isGrounded && inputJump)
			verticalSpeed = jumpSpeed;
		verticalSpeed -= gravity * Time.deltaTime;

		Vector3 velocity = inputMoveDirection * walkSpeed;
		velocity.y = verticalSpeed;
		controller.Move(velocity * Time.deltaTime);

		// Landing ends the fall, so the speed does not keep growing while standing.
		if (controller.isGrounded)
			verticalSpeed = 0;
	}
}
