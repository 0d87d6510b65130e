/*
 * Holds one reward-explanation row's label and icon objects and has no behavior of its own.
 */
using UnityEngine;

public class UIRewardExplain : MonoBehaviour
{
    public UILabel MC_lb;
    public GameObject[] Icons;
}
