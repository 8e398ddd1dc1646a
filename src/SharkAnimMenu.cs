/*
 * Swims a menu shark endlessly between _iniPosi and _endPosi with iTween, starting from Start with
 * a leg toward _endPosi. Each leg turns the shark toward its goal over 1.5 seconds and moves it at
 * _speed with sine easing. _zDepth decides whether z is tweened as well or left where it is.
 */
using UnityEngine;

public class SharkAnimMenu : MonoBehaviour {

    public Transform _iniPosi;
    public Transform _endPosi;
    public float _speed;

    public bool _zDepth;

	// Use this for initialization
	void Start () {
        IniPosi();
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// IniPosi and EndPosi call each other through OnComplete, so the shark keeps swimming back
    /// and forth between the two transforms.
    /// </summary>
    void IniPosi()
    {
        // Without _zDepth only x and y are passed, so iTween leaves z unchanged and the shark
        // stays in one depth plane.
        if(!_zDepth)
        {
            iTween.LookTo(gameObject, iTween.Hash("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
            // OnComplete calls EndPosi on this same object, which starts the return leg.
            iTween.MoveTo(gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", gameObject));
        }
        else
        {
            iTween.LookTo(gameObject, iTween.Hash("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
            iTween.MoveTo(gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "z", _endPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", gameObject));
        }

    }

    /// <summary>
    /// EndPosi mirrors IniPosi with _iniPosi as the goal and hands back to IniPosi when it is done.
    /// </summary>
    void EndPosi()
    {
        if(!_zDepth)
        {
            iTween.LookTo(gameObject, iTween.Hash("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
            iTween.MoveTo(gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", gameObject));
        }
        else
        {
            iTween.LookTo(gameObject, iTween.Hash("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
            iTween.MoveTo(gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "z", _iniPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", gameObject));

        }

    }
}
