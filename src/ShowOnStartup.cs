using UnityEngine;

/// <summary>
/// Activates the target in Start, so it can stay disabled in the scene while editing.
/// </summary>
public class ShowOnStartup : MonoBehaviour
{
    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        if (target != null)
        {
            target.SetActive(true);
        }
    }

    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
