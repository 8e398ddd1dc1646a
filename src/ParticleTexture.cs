/*
 * Cycles the target renderer's main texture through _texture in order, waiting _delay seconds
 * after each frame, and when loopAnim is set starts the same coroutine again after the last
 * texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleTexture : MonoBehaviour {



	public Texture[] _texture;

	public GameObject _target;

	private Renderer _rend;
	public float _delay;
	public bool loopAnim;

	// Use this for initialization
	void Start () {
		_rend =_target.GetComponent<Renderer>();
		StartCoroutine(ChangeTexture());
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    IEnumerator ChangeTexture()
        {
			int i;
			for( i=0; i < _texture.Length; i++)
			{
				_rend.material.mainTexture = _texture[i];
				yield return new WaitForSeconds(_delay);
			}
		if(loopAnim)
        {
			StartCoroutine("ChangeTexture");
		}
    

       }
}
