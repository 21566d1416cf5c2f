using UnityEngine;

/// <summary>
/// Chooses the camera distance from the saved 43Support preference.
/// </summary>
public class MainMenu43Support : MonoBehaviour
{
    // This script is present on the main camera
    // It moves the camers based on the 43 support value
    // Dynamically changing the FOV was unfortunatlly not possible, so I had to have 2 cameras as a workaround

    public Transform t;
    /// <summary>
    /// False unless the key exists and equals 1; any other stored value selects the normal mode.
    /// </summary>
    public bool mode43;

    void Start()
    {
        t = gameObject.GetComponent<Transform>();

        // Check if value is present
        if (PlayerPrefs.HasKey("43Support"))
        {
            // 43 mode is enabled
            if (PlayerPrefs.GetInt("43Support") == 1)
                mode43 = true;

            // 169 (normal) mode is enabled
            else
                mode43 = false;
        }
        else
            mode43 = false;
    }

    /// <summary>
    /// The Z value is written every frame, so anything else that changes this camera's Z is
    /// overridden.
    /// </summary>
    void Update()
    {
        // Move
        if (mode43)
            t.position = new Vector3(t.position.x, t.position.y, -13);
        else
            t.position = new Vector3(t.position.x, t.position.y, -10);
    }
}
