/*
 * Ties six smaller trees to the main tree boss. Each frame Update handles each fallen living tree
 * once: it swaps in the dead version, plays its animation, takes 335 from the main tree and counts
 * it. Tree 0's death also makes TreeToHit attack. When all six have fallen, it kills the main
 * tree, shows the Tree task entries and ragdoll if the Tree flag is unset, stores the flag, and
 * destroys this object. It also destroys itself once the main tree is inactive.
 */
using UnityEngine;

public class TreeFuckingTree : MonoBehaviour
{
    /// <summary>
    /// Paired by index with DeadTrees; both need at least six entries, because Update reads indices
    /// 0 to 5.
    /// </summary>
    public GameObject[] LivingTrees;
    public GameObject[] DeadTrees;
    public GameObject MainTree;
    public GameObject MainTreeAnim;

    /// <summary>
    /// Each flag stays true until the tree at its index has been handled, so that tree's damage and
    /// count apply once.
    /// </summary>
    bool counter1;
    bool counter2;
    bool counter3;
    bool counter4;
    bool counter5;
    bool counter6;


    /// <summary>
    /// Number of trees handled so far, from 0 to 6.
    /// </summary>
    int treeCounter;


    /// <summary>
    /// Lets the six-tree block run only once.
    /// </summary>
    bool mainTree;


    public GameObject TreeToHit;
    bool counterforhitTree;
    [SerializeField]
    GameObject TreeRagDoll;
    public Transform OldTree;
    void Start()
    {
       counterforhitTree= true;
        counter1 = true;
        counter2 = true;
        counter3 = true;
        counter4 = true;
        counter5 = true;
        counter6 = true;
        treeCounter = 0;
        mainTree = true;

    }

    void Update()
    {

        if (LivingTrees[0].GetComponent<CharacterDamage>().hitPoints <= 0 && counter1)
        {
            LivingTrees[0].SetActive(false);
            DeadTrees[0].SetActive(true);
            DeadTrees[0].GetComponent<Animator>().SetInteger("AnimState",5);
            // Six trees take 6 × 335 = 2010 from the main tree. The six-tree block below sets it to
            // 0 anyway.
            MainTree.GetComponent<CharacterDamage>().hitPoints -= 335f;
            treeCounter++;
           
            counter1=false;
            // Only tree 0's death triggers the Attack, and only once.
            if (counterforhitTree)
            {
                TreeToHit.GetComponent<Animator>().SetTrigger("Attack");

                counterforhitTree = false;
            }
        }
        if (LivingTrees[1].GetComponent<CharacterDamage>().hitPoints <= 0 && counter2)
        {
            LivingTrees[1].SetActive(false);
            DeadTrees[1].SetActive(true);
            DeadTrees[1].GetComponent<Animator>().SetInteger("AnimState",5);
            MainTree.GetComponent<CharacterDamage>().hitPoints -= 335f;
            treeCounter++;

            counter2 = false;

        }
        if (LivingTrees[2].GetComponent<CharacterDamage>().hitPoints <= 0 && counter3)
        {
            LivingTrees[2].SetActive(false);
            DeadTrees[2].SetActive(true);
            DeadTrees[2].GetComponent<Animator>().SetInteger("AnimState",5);
            MainTree.GetComponent<CharacterDamage>().hitPoints -= 335f;
            treeCounter++;

            counter3 = false;

        }
        if (LivingTrees[3].GetComponent<CharacterDamage>().hitPoints <= 0 && counter4)
        {
            LivingTrees[3].SetActive(false);
            DeadTrees[3].SetActive(true);
            DeadTrees[3].GetComponent<Animator>().SetInteger("AnimState",5);
            MainTree.GetComponent<CharacterDamage>().hitPoints -= 335f;
            treeCounter++;

            counter4 = false;

        }
        if (LivingTrees[4].GetComponent<CharacterDamage>().hitPoints <= 0 && counter5)
        {
            LivingTrees[4].SetActive(false);
            DeadTrees[4].SetActive(true);
            DeadTrees[4].GetComponent<Animator>().SetInteger("AnimState",5);
            MainTree.GetComponent<CharacterDamage>().hitPoints -= 335f;
            treeCounter++;
            counter5 = false;

        }
        if (LivingTrees[5].GetComponent<CharacterDamage>().hitPoints <= 0 && counter6)
        {
            LivingTrees[5].SetActive(false);
            DeadTrees[5].SetActive(true);
            DeadTrees[5].GetComponent<Animator>().SetInteger("AnimState",5);
            MainTree.GetComponent<CharacterDamage>().hitPoints -= 335f;
            treeCounter++;
            counter6 = false;

        }

        // Example: after five deaths, treeCounter is 5 and the main tree has lost 1675. The sixth
        // death makes it 6, and this block sets hit points to 0, enables RemoveBody and disables
        // AI.
        if (treeCounter == 6 && mainTree )
        {
            print("6 per aa gya");
            MainTreeAnim.GetComponent<Animator>().SetInteger("AnimState", 10);
            MainTree.GetComponent<CharacterDamage>().hitPoints = 0f;
            MainTree.GetComponent<RemoveBody>().enabled = true;
            MainTree.GetComponent<AI>().enabled = false;
            mainTree = false;
            // Spawner's Tree branch sets the same key. The ragdoll and task UI appear only if
            // neither has already done so.
            if (PlayerPrefs.GetInt("Tree") == 0)
            {
                UIController.instance.TaskList[4].SetActive(true);
                UIController.instance.TaskListMarkers[3].SetActive(true);
                Instantiate(TreeRagDoll, OldTree.position, OldTree.rotation);
            }
            PlayerPrefs.SetInt("Tree", 1);
            // Destroy takes effect after this frame's Update, so the checks below still run one
            // last time.
            Destroy(gameObject);
        }
       

        // Ends the script once the main tree is deactivated, whether or not all six trees have
        // fallen.
        if (!MainTree.activeInHierarchy)
        {
            Destroy(gameObject);
        }

        print(treeCounter);
    }


}
