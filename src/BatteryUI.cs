/*
 * Shows a PlayerBattery's charge that it finds in a parent. Each physics step copies
 * PercentBattery into a slider and tints the fill from a gradient.
 */
using UnityEngine;
using Leviathan;
using UnityEngine.UI;

public class BatteryUI : MonoBehaviour
{
 
    public Slider slider;
    public Gradient gradient;
    public Image fill;
    private PlayerBattery batteryStats; 
    
    private void Start()
    {
        batteryStats = Find.FindInParent<PlayerBattery>(transform);
        setBateryPercent(batteryStats.PercentBattery);
    }
    private void FixedUpdate()
    {
        setBateryPercent(batteryStats.PercentBattery);
    }

    public void setBateryPercent(float percent)
    {
      slider.value = percent;
        // normalizedValue maps the value to 0..1 between the slider's min and max, which is the
        // range Gradient.Evaluate samples.
        fill.color = gradient.Evaluate(slider.normalizedValue);
    }
}
