/*
 * Reacts once to a trigger with a segull-tagged collider: it destroys that collider's object,
 * detaches segull_obj, shows the smoke trail and sets HeliController.isPlane_hitted. Half a second
 * later the time scale returns to 1 and the gameplay UI returns. At 0.8 seconds camera following
 * resumes and both segull_obj and this object are destroyed.
 */
using UnityEngine;

public class triggerEnterRing : MonoBehaviour
{

    public GameObject activate_SmokeTrail;

    public GameObject segull_obj;

    public Camera main_camera;

    public GameObject game_play;

    public GameObject joystick;

    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// Cleared on the first hit, so later triggers are ignored.
    /// </summary>
    bool collide_once = true;
    void OnTriggerEnter(Collider coll)
    {
        if (collide_once)
        {
            if (coll.gameObject.tag == "segull")
            {
                collide_once = false;
                segull_obj.transform.parent = null;
                Destroy(coll.gameObject);
                Invoke("destroy_seg", 0.8f);
                activate_SmokeTrail.SetActive(true);
                HeliController.isPlane_hitted = true;
                Invoke("time_scale", 0.5f);
            }
        }
    }

    void time_scale()
    {
        Time.timeScale = 1;
        game_play.SetActive(true);
        joystick.SetActive(true);
    }
    void destroy_seg()
    {
        main_camera.GetComponent<SmoothFollow>().enabled = true;
        main_camera.enabled = true;
        Destroy(segull_obj);
        Destroy(gameObject);
    }
}
