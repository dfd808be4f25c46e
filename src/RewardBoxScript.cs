/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class RewardBoxScript : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
