/*
 * While the player is inside this trigger, the tree animator's AnimState is 1 and Node's box
 * collider is enabled; leaving sets AnimState to 0 and disables the collider.
 */
using UnityEngine;

public class TreeNode : MonoBehaviour
{
    public Animator TreeAnim;
    public GameObject Node;


    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            TreeAnim.SetInteger("AnimState", 1);
            Node.GetComponent<BoxCollider>().enabled = true;

        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            TreeAnim.SetInteger("AnimState", 0);
            Node.GetComponent<BoxCollider>().enabled=false;
        }
    }

}
