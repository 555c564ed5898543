using UnityEngine;

/// <summary>
/// Turns, walks and jumps the player for FPSInputController.
/// </summary>
public class FPSController : MonoBehaviour {
	public float walkSpeed = 3f;
	public float jumpSpeed = 5f;
	public float gravity = 9.81f;
	float yaw, pitch;
	bool inAir;
	float groundY, fallSpeed;

	void Awake () {
		yaw = transform.eulerAngles.y;
	}

	// Yaw by d.x and pitch by -d.y degrees; the pitch stays within 80 degrees of level.
	public void Aim (Vector2 d) {
		yaw += d.x;
		pitch = Mathf.Clamp(pitch - d.y, -80f, 80f);
		transform.rotation = Quaternion.Euler(pitch, yaw, 0);
	}

	// Along the player's facing, yaw only; d within -1..1.
	public void Move (Vector3 d) {
		transform.position += Quaternion.Euler(0, yaw, 0) * d * walkSpeed * Time.deltaTime;
	}

	public void Jump (bool jump) {
		if (jump && !inAir) {
			inAir = true;
			groundY = transform.position.y;
			fallSpeed = jumpSpeed;
		}
	}

	void Update () {
		if (inAir) {
			fallSpeed -= gravity * Time.deltaTime;
			Vector3 p = transform.position;
			p.y += fallSpeed * Time.deltaTime;
			if (p.y <= groundY) {
				p.y = groundY;
				inAir = false;
			}
			transform.position = p;
		}
	}
}
