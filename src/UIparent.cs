/*
 * Collects the MoveUIBase of each direct child into _moveGUI every time it is enabled and calls
 * Reverse on each; MoveInGUI then calls CallStart on all of them, and MoveOutGUI calls Reverse on
 * all of them.
 */
using UnityEngine;

public class UIparent : MonoBehaviour {


    public MoveUIBase[] _moveGUI;

	void Awake()
	{

	}

	void OnEnable()
	{
        _moveGUI = new MoveUIBase[transform.childCount];

        for (int x = 0; x < transform.childCount; x++)
        {
            _moveGUI[x] = transform.GetChild(x).GetComponent<MoveUIBase>();

            _moveGUI[x].Reverse();


        }
        
        
	}


	void Start()
	{
	}
	

    public void MoveInGUI()
    {
        for(int i=0;i< transform.childCount;i++)
        {
            _moveGUI[i].CallStart();
        }
    }

    public  void MoveOutGUI()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            _moveGUI[i].Reverse();
        }
    }
}
