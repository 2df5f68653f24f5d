using UnityEngine;

/// <summary>
/// Holds two tk2d sprite references for this monster kind.
/// </summary>
public class shixianggui : MonoBehaviour
{
	public tk2dSprite shixianggui1;
	public tk2dSprite shixianggui2;
	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {

	}
}
