using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a 3-to-1 countdown, then hides the panel and resets to 3 for the next time it is enabled.
/// </summary>
public class Fuel_count_down : MonoBehaviour
{
    public GameObject fuel_counter_bg;

    public Text count_down_text;

    float count_down_time = 3f;
    // Use this for initialization
    void Start()
    {
        count_down_time = 3f;
    }

    // Update is called once per frame
    void Update()
    {
        counter();
    }

    void counter()
    {
        count_down_time -= Time.deltaTime;
        // Rounded up, so the display shows 3, 2 and 1 for a second each and hides at 0.
        count_down_text.text = Mathf.CeilToInt(count_down_time) + string.Empty;
        if (count_down_time <= 0)
        {
            fuel_counter_bg.SetActive(false);
            count_down_time = 3f;
        }
    }
}
