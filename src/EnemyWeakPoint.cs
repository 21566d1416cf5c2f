using UnityEngine;

/// <summary>
/// Weak spot collider: any contact with the player kills the linked Enemy.
/// </summary>
public class EnemyWeakPoint : MonoBehaviour
{
    public GameObject enemy;
    public bool enemyIsParent;

	// Start ()
	// Purpose - Find relevant objects
	void Start ()
    {
        // Same lookup rule as EnemySwitch: when enemyIsParent is set, the parent always wins.
        if (enemyIsParent)
            enemy = transform.parent.gameObject;
        else if (enemy == null)
            Debug.LogError("Enemy GameObject not set.");
	}
		
	// OnCollisionEnter2D ()
	// Purpose - Check if player has jumped on enemies weak point
    void OnCollisionEnter2D(Collision2D c)
    {
        // If is player, kill enemy
        if (c.gameObject.tag == "Player")
            StartCoroutine(enemy.GetComponent<Enemy>().Death());
	}
}
