/*
 * Makes a character flee once the Player-tagged shark comes close. It sets the Animator's
 * SharkSeen flag and then runs the character around a closed loop of four transforms. Each PointN
 * method turns it toward the next point over 0.5 seconds, moves it there at _speed with iTween,
 * and names the following method as OnComplete. The route therefore repeats forever and needs no
 * further help from Update.
 */
using UnityEngine;

public class RunnerScript : MonoBehaviour {
    public Transform _pnt1;
    public Transform _pnt2;
    public Transform _pnt3;
    public Transform _pnt4;

    public float _speed;
    public bool _loopWalk;
    public bool _run;

    public GameObject _shark;

    bool ScreamNow;

    private Animator _animGirl;


	// Use this for initialization
	void Start () {
        // Start overwrites both _shark and _run, so inspector values for them have no effect.
        _animGirl = gameObject.GetComponent<Animator>();
        _shark = GameObject.FindGameObjectWithTag("Player");
        _run = true;
	}
	
	// Update is called once per frame
	void Update () {

        // _run is cleared once the shark comes within 30 units, so the path starts only once.
        // The shark is found by the Player tag.
        if((transform.position - _shark.transform.position).magnitude < 30f && _run)
        {
            _animGirl.SetBool("SharkSeen", true);
            _run = false;
            Point1();
        }


	}

    /// <summary>
    /// Point1 heads for _pnt2, not _pnt1; each method targets the point one ahead of its own
    /// number, and Point4 closes the loop back to _pnt1 by handing on to Point1.
    /// </summary>
    void Point1()
    {
        iTween.LookTo(gameObject, iTween.Hash("looktarget", _pnt2.position, "time", 0.5, "easetype", iTween.EaseType.linear));
        // Because the tween uses speed rather than time, each leg's duration scales with its
        // length; the move starts 0.1 seconds after the LookTo begins.
        iTween.MoveTo(gameObject, iTween.Hash("x", _pnt2.position.x, "y", _pnt2.position.y, "z", _pnt2.position.z, "speed", _speed, "delay", 0.1, "easetype", iTween.EaseType.linear, "OnComplete", "Point2", "OnCompleteTarget", gameObject));
    }
    void Point2()
    {
        iTween.LookTo(gameObject, iTween.Hash("looktarget", _pnt3.position, "time", 0.5, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", _pnt3.position.x, "y", _pnt3.position.y, "z", _pnt3.position.z, "speed", _speed, "delay", 0.1, "easetype", iTween.EaseType.linear, "OnComplete", "Point3", "OnCompleteTarget", gameObject));
    }
    void Point3()
    {
        iTween.LookTo(gameObject, iTween.Hash("looktarget", _pnt4.position, "time", 0.5, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", _pnt4.position.x, "y", _pnt4.position.y, "z", _pnt4.position.z, "speed", _speed, "delay", 0.1, "easetype", iTween.EaseType.linear, "OnComplete", "Point4", "OnCompleteTarget", gameObject));
    }
    void Point4()
    {
        iTween.LookTo(gameObject, iTween.Hash("looktarget", _pnt1.position, "time", 0.5, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", _pnt1.position.x, "y", _pnt1.position.y, "z", _pnt1.position.z, "speed", _speed, "delay", 0.1, "easetype", iTween.EaseType.linear, "OnComplete", "Point1", "OnCompleteTarget", gameObject));
    }

    void EndAnimation()
    {

    }
}
