/*
 * Singleton holding the tab buttons and their pages, matched by array position.
 */
using UnityEngine;

public class UIManager : SingleToneBase<UIManager>
{
    public GameObject[] Tabs;
    public GameObject[] Tab_pages;

    public UILabel cos;


    void Start()
    {

    }

    void Update()
    {
        
    }
}
