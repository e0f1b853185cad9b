/*
 * Forwards every OnGUI call to OnGUIDraw on the sibling Reporter component.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
    Reporter reporter;
    
    void Awake()
    {
        reporter=gameObject.GetComponent<Reporter>();    
    }

    void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
