using UnityEngine;

/// <summary>
/// Holds no logic; adding this component changes no behaviour.
/// </summary>
public class DeleteKey : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
