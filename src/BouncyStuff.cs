/*
 * Renames its object to "Bouncy Stuff" on start. While oneCollisionOnly is true (the constructor
 * default), it turns off the AreaEffector2D while a "Companion"-tagged collider stays inside the
 * trigger and turns it back on when that collider leaves.
 */
using UnityEngine;

[System.Serializable]
public class BouncyStuff : MonoBehaviour
{
	public bool oneCollisionOnly;
	
	public BouncyStuff ()
	{
		oneCollisionOnly = true;
	}
	
	public void Start ()
	{
		this.gameObject.name = "Bouncy Stuff";
	}

	public void OnTriggerStay2D (Collider2D t)
	{
		if (oneCollisionOnly) {
			if (t.gameObject.tag == "Companion") {
				gameObject.GetComponent<AreaEffector2D>().enabled = false;
			}
		}
	}

	public void OnTriggerExit2D (Collider2D t)
	{
		if (oneCollisionOnly) {
			if (t.gameObject.tag == "Companion") {
				gameObject.GetComponent<AreaEffector2D>().enabled = true;
			}
		}
	}
}
