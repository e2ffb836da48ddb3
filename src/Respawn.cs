/*
 * Spawns a new copy of the plant prefab at pos five seconds after Invoker is called.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public GameObject plant;
    public Transform pos;

    public bool counter = true;
    


    public void PlantReset()
    {
        Instantiate(plant, pos.position, Quaternion.identity);
    }

    public void Invoker()
    {
        Invoke("PlantReset", 5);
    }
}
