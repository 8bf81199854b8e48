using UnityEngine;

/// <summary>
/// Holds the player number set in the inspector; PlayerController copies it at start.
/// </summary>
public class Player : MonoBehaviour
{
    [SerializeField] private int playerNumber;
    
    public int PlayerNumber
    {
        get
        {
            return playerNumber;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
