/*
 * Mirrors this component's enabled state onto every object in list, activating or deactivating
 * them all.
 */
using UnityEngine;

public class LinkActivator : MonoBehaviour
{
    [SerializeField]
    private GameObject[] list;

    private void OnEnable(){
        foreach( GameObject t in list ){
            t.SetActive( true );
        }    
    }

    private void OnDisable(){
        foreach( GameObject t in list ){
            t.SetActive( false );
        }
    }
}
