using UnityEngine;

/// <summary>
/// Trigger attached to an enemy that forwards contacts with walls, floors and spikes to the enemy's
/// SwitchDirection.
/// </summary>
public class EnemySwitch : MonoBehaviour
{
    // Strings
    public static string enemyTypeNotValid = "Enemy type not specified or valid.";

    // Public
    public GameObject enemy;
    /// <summary>
    /// When set, the parent object is used as the enemy and any value assigned in the Inspector is
    /// overwritten.
    /// </summary>
    public bool enemyIsParent;
    public bool basic;

    public GameObject lastCollision;

	// Start ()
	// Purpose - Find relevant objects
	void Start ()
    {
        // An error is logged when no enemy can be found; the trigger handler then throws on first
        // use.
        if (enemyIsParent)
            enemy = transform.parent.gameObject;
        else if (enemy == null)
            Debug.LogError(enemyTypeNotValid);
	}
		
	// OnTriggerEnter2D (Collider2D t)
	// Purpose - Check and enemy switch directions
	void OnTriggerEnter2D(Collider2D t)
    {
        // Checked on entry, so staying inside one or several objects does not flip the enemy again;
        // the same object only triggers a switch once in a row.
        if (t.gameObject != lastCollision)
        {
            // Recorded before the tag checks, so untagged objects also reset the repeat guard.
            lastCollision = t.gameObject;

            // This script is copied to enemy switches and the script that is calle depends on the type of enemy that is in there parent

            // Walls
            if (t.gameObject.tag == "Wall")
            {
                // Only the basic Enemy type is supported; any other setting just logs an error.
                if (basic)
                    enemy.gameObject.GetComponent<Enemy>().SwitchDirection();
                else
                    Debug.LogError(enemyTypeNotValid);
            }

            // Floors
            if (t.gameObject.tag == "Floor")
            {
                if (basic)
                    enemy.gameObject.GetComponent<Enemy>().SwitchDirection();
                else
                    Debug.LogError(enemyTypeNotValid);
            }

            // Spikes
            if (t.gameObject.tag == "Spike")
            {
                if (basic)
                    enemy.gameObject.GetComponent<Enemy>().SwitchDirection();
                else
                    Debug.LogError(enemyTypeNotValid);
            }
        }
    }
}
