using UnityEngine;

/// <summary>
/// Carries no behaviour; it only marks an object.
/// </summary>
public class followLines : MonoBehaviour {


    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {

    }
}
