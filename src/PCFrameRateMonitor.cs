/*
 * Holds a low frame rate prompt menu and a set of other prompt menus; its Awake, Start and
 * LateUpdate do nothing.
 */
using UnityEngine;

public class PCFrameRateMonitor : MonoBehaviour
{

    public UIMenu lowFrameRatePrompt;
    public UIMenu[] proptMenus;

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {

    }
}
