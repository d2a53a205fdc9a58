/*
 * Activates later checkpoints by index for other scripts, which reach this component through the
 * static Chk_instance assigned in Start. Calls with 0 or 1 both switch on checkpoint 2, or
 * checkpoint 3 if 2 is already active or empty. A call with 2 switches on only checkpoint 3, and
 * other values do nothing.
 */
using UnityEngine;

public class Follow_Checkpoints : MonoBehaviour
{

    public GameObject[] checkpoints;

    public static Follow_Checkpoints Chk_instance;

    // Use this for initialization
    void Start()
    {
        Chk_instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void activate_checkpoint(int j)
    {
        switch (j)
        {
            case 0:
                // Each call switches on at most one checkpoint, and a null slot falls through to
                // the next test.
                if (checkpoints[2] != null && !checkpoints[2].activeInHierarchy)
                {
                    checkpoints[2].SetActive(true);
                }
                else if (checkpoints[3] != null && !checkpoints[3].activeInHierarchy)
                {
                    checkpoints[3].SetActive(true);
                }
                break;
            case 1:
                if (checkpoints[2] != null && !checkpoints[2].activeInHierarchy)
                {
                    checkpoints[2].SetActive(true);
                }
                else if (checkpoints[3] != null && !checkpoints[3].activeInHierarchy)
                {
                    checkpoints[3].SetActive(true);
                }
                break;
            case 2:
                if (checkpoints[3] != null && !checkpoints[3].activeInHierarchy)
                {
                    checkpoints[3].SetActive(true);
                }
                break;
        }
    }
}
