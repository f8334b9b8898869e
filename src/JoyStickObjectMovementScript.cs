/*
 * Moves a CharacterController-driven character from the JoyStick. The larger of the stick's
 * absolute x and y scales the speed, the sign of y picks forward or backward, and x turns the
 * character. Each frame it also eases a slowed Time.timeScale back toward 1 and applies jump and
 * gravity through a separate Move. It then picks the walk, run or idle clip and sets movement
 * flags on Constants. Jump() plays a jump clip and holds off the other clips for one second.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (CharacterController))]

public class JoyStickObjectMovementScript : MonoBehaviour {
    bool canJump = true;
    public GameObject moveJoystickObject;
    public float speed = 20;
    Animator animator;
    JoyStick moveJoystick;
    float finalSpeed;
	public float jumpSpeed;
	

    int enemyLayer,obstaclelayer;
	GameObject[] List_of_Animals;
    GameObject[] List_of_rabbit;
	GameObject[] List_of_goats;
	CharacterController character;
    Vector3 moveDirection = Vector3.zero;
  
	Vector3 velocity = Vector3.zero;
    int hitCount = 0;
	bool jump = false;
    bool notify = false;
    bool show = false;
    float distance;
    RaycastHit hit;

    // Use this for initialization
    void Start() 
    {
        // Levels 5, 7, 8, 9 and 10 get 17, and levels 1, 2, 3, 4 and 6 get 20. Any other level
        // keeps the inspector value.
        if (Constants.LevelNumber == 1)
        {
            speed = 20;
        }
        if (Constants.LevelNumber == 2)
        {
            speed = 20;
        }
        if (Constants.LevelNumber == 3)
        {
            speed = 20;
        }
        if (Constants.LevelNumber == 4)
        {
            speed = 20;
        }
        if (Constants.LevelNumber == 5)
        {
            speed = 17;
        }
        if (Constants.LevelNumber == 6)
        {
            speed = 20;
        }
        if (Constants.LevelNumber == 7)
        {
            speed = 17;
        }
        if (Constants.LevelNumber == 8)
        {
            speed = 17;
        }
        if (Constants.LevelNumber == 9)
        {
            speed = 17;
        }
        if (Constants.LevelNumber == 10)
        {
            speed = 17;
        }
        animator = GetComponent<Animator>();
        // moveJoystickObject must carry a JoyStick; Update reads it every frame.
        moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
        character = GetComponent<CharacterController>();

     }

	public void JumbButton_OnClick(GameObject sender)
	{

		// The jump only applies when grounded; gravity in Update then pulls moveDirection.y back
		// down.
		if (character.isGrounded)
			moveDirection.y = jumpSpeed;

	}
  
      
    void Update()
    {
        Vector2 deflection = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
        // Example: stick (0.4, -0.8) gives a deflection of 0.8, so with speed 20 finalSpeed is 16.
        // Because y is negative, the character moves backward at 16.
        finalSpeed = speed * ((deflection.x > deflection.y) ? deflection.x : deflection.y);
        
        // A slowed timeScale recovers by 0.03 per frame, clamped at 1. A frozen one (0, from a pause
        // or an end screen) stays frozen until Resume, Retry, Home or Next.
        if(Time.timeScale > 0 && Time.timeScale < 1)
        {
            Time.timeScale += 0.03f;

            if (Time.timeScale > 1)
                Time.timeScale = 1;
        }

        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        if (moveJoystick.GetPosition().y < 0f)
        {
            character.SimpleMove(fwd * (-finalSpeed));
        }
        else
        {
            character.SimpleMove(fwd * finalSpeed);
        }
        // x is used directly as degrees per frame, so full right deflection turns 1 degree each
        // frame.
        transform.Rotate(0f, moveJoystick.GetPosition().x, 0f);

        if (Input.GetButtonDown("Jump") && character.isGrounded)
        {
            moveDirection.y = jumpSpeed;
        }
        // Gravity of 13 units/s² acts only on moveDirection, which the ground stops from falling
        // further. SimpleMove handles the ground movement.
        if (character.isGrounded && moveDirection.y < 0)
            moveDirection.y = 0;
        moveDirection.y -= 13f * Time.deltaTime;
        character.Move(moveDirection * Time.deltaTime);

		// Walk plays for |y| between 0 and 0.3, run at 0.3 or more, and idle only when y is
		// exactly 0, even while x is turning the character. While jump is true, none of these
		// clips start.
		if(Mathf.Abs(moveJoystick.GetPosition ().y) > 0.0f)
		{
			if(Mathf.Abs(moveJoystick.GetPosition().y) < 0.3f && !jump)
			{
				animation.Play("Walk");
				Debug.Log("iswalking");
				Constants.JoyStickMovement = true;
				Constants.Dust = false;
			}
		}

		if (Mathf.Abs(moveJoystick.GetPosition().y) >= 0.3f && !jump)
		{
			animation.Play("Run");
			Debug.Log("isrunning");
			Constants.JoyStickMovement = true;
			Constants.Dust = true;
		}
		else if (moveJoystick.GetPosition().y == 0.0f && !jump)
		{
			animation.Play("Idled");
			Debug.Log("isIdle");
			Constants.JoyStickMovement = false;
			Constants.Dust = false;
		}
  }

    public bool CheckRaycasting()
    {
        // Both rays start 0.45 above the pivot and reach 2.5 units. The forward ray is only cast
        // when nothing lies below.
        Vector3 position = new Vector3(transform.position.x, transform.position.y + 0.45f, transform.position.z);

        if (Physics.Raycast(position, transform.TransformDirection(Vector3.down), out hit, 2.5f))
        {
            return true;

        }
        if (Physics.Raycast(position, transform.TransformDirection(Vector3.forward), out hit, 2.5f))
        {
            Debug.Log("Hit Tag " + hit.transform.tag);
               return true;
        }
        return false;
    }
    public void mover()
    {
    }

    public void Jump()
    {
        // This flag stops Update from switching clips until WaitTime1 clears it one second later.
        jump = true;
        Debug.Log("jumping...............");
        animation.Stop("Walk");
        animation.Stop("Run");
        animation.Stop("Idled");
        animation.Play("Jump High");
        StartCoroutine(WaitTime1(1f));
    }
    IEnumerator WaitTime1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        jump = false;
    }
}
