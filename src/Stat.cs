using UnityEngine;
using UnityEngine.UI;

public class Stat : MonoBehaviour
{
    private float currentValue;

    public float MyMaxValue { get; set; }

    /// <summary>
    /// Kept between 0 and MyMaxValue; the bar's Image fills by the share of the maximum reached.
    /// </summary>
    public float MyCurrentValue
    {
        get
        {
            return currentValue;
        }
        set
        {
            currentValue = Mathf.Clamp(value, 0, MyMaxValue);
            GetComponent<Image>().fillAmount = currentValue / MyMaxValue;
        }
    }

    public void Initialize(float currentValue, float maxValue)
    {
        MyMaxValue = maxValue;
        MyCurrentValue = currentValue;
    }
}
