using UnityEngine;
using UnityEngine.UI;

public class LeveFailWaitRadial : MonoBehaviour
{
    bool stop = false;

    public delegate void WaitRadial();
    public static event WaitRadial Radial;

    public Image radial;

    private void OnEnable()
    {
        stop = false;
        radial.gameObject.SetActive(true);
        radial.fillAmount = 1;
    }

    private void Update()
    {
        if (stop)
            return;
        if (radial.fillAmount == 0)
            return;
        // fillAmount is clamped to 0..1, so the ring hits exactly 0 after five real seconds (unscaled,
        // as a fail freezes timeScale), about 0.0033 per frame at 60 fps.
        radial.fillAmount -= Time.unscaledDeltaTime / 5;
        if (radial.fillAmount == 0)
            Radial();
    }

    public void Stop()
    {
        stop = true;
        radial.gameObject.SetActive(false);
        radial.fillAmount = 1;
    }
}
