/*
 * Steers the player shark indirectly. Input moves a separate follow object, and the shark lerps
 * toward that object each frame. Update clamps the shark's height, casts short forward and
 * downward rays to flag Ground, and measures depth from a sea-floor marker that tracks the shark
 * in x and z. It then aims the rotation along the input direction and picks a movement mode from
 * the depth: swimming, surface push, near floor or drift. CalcVelocity feeds jumpSpeed with the
 * measured speed, and public methods called from outside toggle blood, reversed input and ground
 * contact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SharkController : MonoBehaviour {


    /// <summary>
    /// Last axis values read by Update; MoveUporDown and MoveLeftorRight read these fields rather
    /// than taking arguments.
    /// </summary>
    private float v;
    private float h;
    private float _seaDepth;
    /// <summary>
    /// Vertical gap to _seaFloor, because the marker copies the shark's x and z; this value selects
    /// the movement branch in Update.
    /// </summary>
    private float _sharkDepth;
    private float _leftBorder;
    private float _rightBorder;
    private bool _surfaceJump;
    private Vector3 _swimDirection;


    public float gravity ;
    /// <summary>
    /// CalcVelocity overwrites this every frame with the shark's measured speed, so an inspector
    /// value lasts at most one frame.
    /// </summary>
    public float jumpSpeed;
    public float _swimSpeed = 10f;
    public bool _mobile;
    /// <summary>
    /// While true, both move methods invert the input; PushEffect sets it and NormalSwim clears it
    /// one second later.
    /// </summary>
    public bool explosionPush;
    Vector3 moveDirection = Vector3.zero;

    private Vector3 _prevPosi;

    private Vector3 _curPosi;

    public bool _gameStarted;
    private bool _frontWall;
    private bool _bottomWall;
    private bool _upWall;
    private bool _backWall;
    public Transform _seaFloor;

    public Transform _blockade1;
    public Transform _blockade2;

    /// <summary>
    /// The target the shark lerps toward; input moves this object, and its CharacterController
    /// takes the speed-based push.
    /// </summary>
    public GameObject _sharkFollow;
    public GameObject _sharkAnim;

    bool _groundBody;

    /// <summary>
    /// Static, so it is shared by every SharkController; each living Update overwrites it with (h,
    /// v, 0).
    /// </summary>
    public static Vector3 _aimDirection;
    public static  Vector3 yposi;

    public Transform _targetDirection;
  


    CharacterController _gravityController;
    Vector3 _sharkTemp;
    Vector3 _sharkHeight;
    Vector3 _sharkWidth;



    private Animator _sharkAnimate;

    public GameObject _BloodEffect;

    public AudioSource _surfaceSound;
    public AudioSource _underWaterSound;
    private Transform SharkPlayer;



    void Awake()
    {
        // Blood starts hidden; KillFishEffect shows it, and StopBlood or StopKillFish hide it
        // again.
        _BloodEffect.SetActive(false);
    }

    void Start () 
    {
        SharkPlayer = transform;
        // The scene must contain objects tagged UnderWaterSound and SurfaceSound; these lookups
        // replace any inspector assignment.
        _underWaterSound = GameObject.FindGameObjectWithTag("UnderWaterSound").GetComponent<AudioSource>();
        _surfaceSound = GameObject.FindGameObjectWithTag("SurfaceSound").GetComponent<AudioSource>();
        
        _surfaceJump = false;

        // The CharacterController sits on the follow object, so the push moves the target, and the
        // shark reaches it only through the lerp.
        _gravityController = _sharkFollow.GetComponent<CharacterController>();

        StartCoroutine(CalcVelocity());


		if(_mobile)
        {
            Input.multiTouchEnabled = true;
        }


    
        StartCoroutine(GameStart());
        _sharkAnimate = _sharkAnim.GetComponent<Animator>();

      }


     private void Update()
        {

            // The clamp keeps y between -100 and 2.58, so the shark can never rise above the
            // surface line.
            SharkPlayer.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, -100f, 2.58f), transform.position.z);


            Debug.DrawRay(gameObject.transform.position, transform.forward, Color.red, 2);//shows the raycast lines
            Debug.DrawRay(gameObject.transform.position, -transform.up, Color.red, 2);


            RaycastHit hit;
          


            // Only hits tagged Ground within 2 units set the flags; any other collider, or no hit,
            // clears them.
            if (Physics.Raycast(gameObject.transform.position, transform.forward, out hit, 2f))
            {

                if (hit.transform.tag == "Ground")
                {
                    _frontWall = true;
                }
                else
                {
                    _frontWall = false;
                }

            }

            else
            {
                _frontWall = false;
            }

            if (Physics.Raycast(gameObject.transform.position, -transform.up, out hit, 2f))
            {
               
                if (hit.transform.tag == "Ground")
                {
                    _bottomWall = true;
                }
                if (hit.transform.tag != "Ground")
                {

                    _bottomWall = false;
                }
            }

            else
            {
                _bottomWall = false;
            }

            // The marker is pulled under the shark and keeps its own y, so the distance is purely
            // vertical. Example: a shark at y -20 over a marker at y -150 gives depth 130, which
            // selects the surface branch.
            _seaFloor.position = new Vector3(transform.position.x, _seaFloor.position.y, transform.position.z);
            _sharkDepth = (transform.position - _seaFloor.position).magnitude;

        // The aim point lies 100 units along _aimDirection from the shark, at a fixed z of -25. The
        // rotation then eases toward it.
        _targetDirection.position = new Vector3(transform.position.x + _aimDirection.x * 100, transform.position.y + _aimDirection.y * 100, -25);
            

        // Skipping the turn within one unit avoids a near-zero look vector; with no input the aim
        // point sits at the shark's x and y, so only the gap to z -25 counts.
        if (Vector3.Distance(_targetDirection.position, transform.position) > 1.0f)
        {
            Quaternion rotation = Quaternion.LookRotation(_targetDirection.position - transform.position);

            // The Slerp factor is the fraction of the remaining turn taken this frame: with
            // _swimSpeed 10 at 50 fps it is 10 × 0.02 × 0.25 = 0.05.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, _swimSpeed * Time.deltaTime * 0.25f);

        }

      


        if (!StaticVariables._sharkDead)
        {

                    // Depth picks the mode. Above 10 and below 115 is normal swimming, and 116 or
                    // more before a jump is the surface push. 10 or less is near the floor.
                    // Everything else lands in the last branch, namely 115 up to 116, and 116 or
                    // more once _surfaceJump is set.
                    if (_sharkDepth < 115 && _sharkDepth > 10)
                    {
                                _surfaceJump = false;


                if (_surfaceSound.isPlaying)
                {
                    _surfaceSound.Stop();
                }

                  if(!_underWaterSound.isPlaying)
                {
                    _underWaterSound.Play();
                }

                        // Desktop reads the Input axes; with _mobile set, the on-screen
                        // CrossPlatformInput axes are read instead.
                        if (!_mobile)
                        {
                            v = Input.GetAxis("Vertical");
                            h = Input.GetAxis("Horizontal");

                //      H position
                if (h != 0)
                            {

                                MoveLeftorRight();
                            }

                                      //      V position
                if (v != 0)
                            {
                               

                                MoveUporDown();

                        }
                             

                // With no input the follow target snaps back onto the shark, so it stops
                // drifting toward the old target.
                if (v==0 && h == 0)
                {
                                    print("v: "+v +" h:"+h );
                                    _sharkFollow.transform.position = transform.position;
                            }

                        }
                        else
                        {
                            v = CrossPlatformInput.GetAxis("Vertical");
                            h = CrossPlatformInput.GetAxis("Horizontal");

                            // On mobile the follow target snaps back only when no finger is down,
                            // even if both axes read zero.
                            if (Input.touchCount == 0)
                            {
                                _sharkFollow.transform.position = transform.position;


                         }

                            if (h != 0)
                            {

                                MoveLeftorRight();
                            }


                            if (v != 0)
                            {
                                MoveUporDown();

                        }



                        }


                    }

                    else if (_sharkDepth >= 116 && !_surfaceJump)
                    {

                if (!_surfaceSound.isPlaying)
                {
                    _surfaceSound.Play();
                }
                if (_underWaterSound.isPlaying)
                {
                    _underWaterSound.Stop();
                }


                        print("Stay In Air");

            
                        // h is not read in this branch, so it keeps the value from the last frame
                        // that did read input.
                        if (h != 0)
                        {


                            MoveLeftorRight();
                        }

                       

                // Measured speed minus 10 drives the push. At 14 units per second the follow
                // target rises by 4 × deltaTime; below 10 the value is negative and the target
                // moves down. The x and z of moveDirection stay zero.
                moveDirection.y = jumpSpeed-10f;
                        //for testing
                        Debug.Log("y direction" + moveDirection.y);

                        _gravityController.Move(moveDirection * Time.deltaTime);


                        // _surfaceJump lets the jump push happen only once until the shark is
                        // back in the swimming band.
                        _surfaceJump = true;

                    }


                    else if (_sharkDepth <= 10)
                    {
                        // This branch reads CrossPlatformInput whether or not _mobile is set.
                        v = CrossPlatformInput.GetAxis("Vertical");
                        h = CrossPlatformInput.GetAxis("Horizontal");

            Debug.Log("ssss");

            if (h != 0)
                        {


                            MoveLeftorRight();
                        }

                        // Near the floor only v of 0 or more is applied, so the shark cannot be
                        // steered further down.
                        if (v >= 0)
                        {


                            MoveUporDown();
                        }


                    }


                    else
            {
                        h = CrossPlatformInput.GetAxis("Horizontal");
                v = CrossPlatformInput.GetAxis("Vertical");


                print("ttttttttt");


                // Input is applied only while steering sideways with no Ground ahead, and then
                // both axes move together.
                if (h != 0 && !_frontWall)
                {
                    print("move Horizontal");
                    MoveLeftorRight();
                    MoveUporDown();

                }

                        // Each frame in this branch the follow target drifts down and right at 5
                        // units per second and turns, then gets the same speed-based push as the
                        // surface branch.
                        _sharkFollow.transform.Translate(Vector3.up * Time.deltaTime * -5, Space.World);
                _sharkFollow.transform.Translate(Vector3.right * Time.deltaTime * 5, Space.World);
                _sharkFollow.transform.Rotate(Vector3.up * Time.deltaTime * -5, Space.World);
                _sharkFollow.transform.Rotate(Vector3.right * Time.deltaTime * -5, Space.World);
                moveDirection.y = jumpSpeed-10f;
                     _gravityController.Move(moveDirection * Time.deltaTime);
            }



            // The aim follows the swim input read above.
            _aimDirection = new Vector3(h, v, 0);

            // Touching ground stops the shark from following the target. Each clear wall check
            // adds its own lerp, so with no walls the approach runs twice per frame.
            if (!_groundBody)
                    {

                        if (_gameStarted && !_bottomWall)
                        {
                            // At 50 fps each lerp closes 4% of the remaining gap; when both apply,
                            // the frame closes about 7.8%.
                            transform.position = Vector3.Lerp(transform.position, _sharkFollow.transform.position, Time.deltaTime * 2);
                        }
                        if (_gameStarted && !_frontWall)
                        {
                            transform.position = Vector3.Lerp(transform.position, _sharkFollow.transform.position, Time.deltaTime * 2);
                        }
                    }
                }

            // When dead it rolls toward a fixed pose and keeps sinking at half input, following
            // its target down to the floor.
            if (StaticVariables._sharkDead)
                {
                // Euler(0, 90, 145) is the target pose, and each frame covers 1.5 × deltaTime of
                // the remaining turn.
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0, 90, 145), Time.deltaTime * 1.5f);

                 // v is forced to -0.5 so the follow target sinks at half _swimSpeed, or rises
                 // while explosionPush inverts it.
                 v = -0.5f;
                MoveUporDown();
                // Only the downward check gates this lerp, so the body stops closing on its target
                // once Ground is within 2 units below.
                if (!_bottomWall)
                {
                    transform.position = Vector3.Lerp(transform.position, _sharkFollow.transform.position, Time.deltaTime * 2);
                }
                _sharkAnimate.SetBool("Dead", true);

            }
        }

    void MoveUporDown()
    {

        if (!explosionPush)
        {
            // Example: v 1, _swimSpeed 10 and deltaTime 0.02 move the follow target 0.2 units up
            // in world space.
            _sharkFollow.transform.Translate(Vector3.up * Time.deltaTime * _swimSpeed * v, Space.World);
        }
        else
        {
            _sharkFollow.transform.Translate(Vector3.up * Time.deltaTime * _swimSpeed * v*-1, Space.World);
        }

    }

    void MoveLeftorRight()
    {

        if (!explosionPush)
        {
            // Same scaling as MoveUporDown but along world x; explosionPush flips the sign.
            _sharkFollow.transform.Translate(Vector3.right * Time.deltaTime * _swimSpeed * h, Space.World);
        }
        else
        {
            _sharkFollow.transform.Translate(Vector3.right * Time.deltaTime * _swimSpeed * h*-1, Space.World);
        }

    }

   
    IEnumerator GameStart()
    {
        // A zero-second wait still suspends until a later frame, so _gameStarted turns true after
        // Start, and the follow lerp in Update stays off until then.
        yield return new WaitForSeconds(0f);

        _gameStarted = true;

    }

    IEnumerator CalcVelocity()
    {
        // Each pass samples the position, waits until the frame ends after Update has moved the
        // shark, and divides the distance by deltaTime. Example: 0.3 units in 0.02 seconds gives
        // 15.
        while (Application.isPlaying)
        {
            _prevPosi = transform.position;

            yield return new WaitForEndOfFrame();

            jumpSpeed = ((_prevPosi - transform.position).magnitude / Time.deltaTime);
        }
    }

    

    /// <summary>
    /// Called with the fish that was eaten: plays Eating, shows blood for 0.5 seconds, and passes
    /// 10 points and the fish to GameManagerUW.
    /// </summary>
    public void KillFishEffect(GameObject eatFish)
    {
        print("Fish Triggered INSIDE");

        _sharkAnimate.SetTrigger("Eating");
        _BloodEffect.SetActive(true);
        Invoke("StopBlood", 0.5f);
        GameManagerUW._gameMgrUW.ScoreCount(10, eatFish);
    }

    /// <summary>
    /// Hides the blood at once, without waiting for a pending StopBlood.
    /// </summary>
    public void StopKillFish()
    {
        print("Fish Exitted");
        _BloodEffect.SetActive(false);
    }



    /// <summary>
    /// A second call within that second does not extend the push, because the first scheduled
    /// NormalSwim still clears the flag one second after the first call.
    /// </summary>
    public void PushEffect()
    {
        explosionPush = true;

        Invoke("NormalSwim", 1);
    }


    void NormalSwim()
    {
        explosionPush = false;
    }


    /// <summary>
    /// Ground contact stops the follow lerp and sets _swimSpeed to 15; on exit it drops to 12, not
    /// back to the field's initial value.
    /// </summary>
    public void GroundCollision()
    {
        _groundBody = true;

        _swimSpeed = 15;
    }

    public void GroundCollisonExit()
    {
        _groundBody = false;

        _swimSpeed = 12;
    }

    public void StopBlood()
    {
        _BloodEffect.SetActive(false);
    }
}
