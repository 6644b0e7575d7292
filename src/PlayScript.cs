/*
 * Holds only empty Start and Update methods, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayScript : MonoBehaviour
{

    void Start()
    {
      
    }

   
    void Update()
    {
        
    }
}
