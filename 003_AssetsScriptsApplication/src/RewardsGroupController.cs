using DG.Tweening;
using UnityEngine;

/// <summary>
/// Component whose Start and Update are empty, so it adds no behaviour at runtime.
/// </summary>
public class RewardsGroupController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
