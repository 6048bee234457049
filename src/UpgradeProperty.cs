/// <summary>
/// Draws one row of the upgrade screen. The row is either an attribute with a number and three
/// overlaid bars for base, plus and plus2 values, or a single sprite used as text. setProperty
/// picks the path from propertyType. Each path activates the row's GameObject, or deactivates it
/// when the sprite name is null or empty. Every bar's x scale is the background bar's x scale times
/// its clamped value divided by value_Max.
/// </summary>
[System.Serializable]
public class UpgradeProperty : UnityEngine.MonoBehaviour
{
    public UpgradePropertyType propertyType = UpgradePropertyType.Attribute;
    public UISprite propertyName;
    public UILabel value;
    public float value_Max = 200f;
    public UISprite progressbar_bg;
    public UISprite progressbar_plus2;
    public UISprite progressbar_plus;
    public UISprite progressbar_base;
    public float progressbar_plus2_value = 190f;
    public float progressbar_plus_value = 180f;
    public float progressbar_base_value = 150f;
    public string spriteName = "property_damage";

    public virtual void Start()
    {
    }

    public virtual void setProperty(string spriteName, float baseValue, float plusValue, float plus2Value)
    {
        // The two checks run independently, so a propertyType matching neither leaves the row and
        // its active state untouched.
        if (propertyType == UpgradePropertyType.Attribute)
        {
            setAttributeValue(spriteName, baseValue, plusValue, plus2Value);
        }
        if (propertyType == UpgradePropertyType.Text)
        {
            setDescription(spriteName);
        }
    }

    public virtual void setAttributeValue(string spriteName, float baseValue, float plusValue, float plus2Value)
    {
        if ((spriteName != null) && spriteName != string.Empty)
        {
            gameObject.SetActive(true);
            propertyName.spriteName = spriteName;
            propertyName.MakePixelPerfect();

            // The label shows the larger of base and plus. When plus2 exceeds that, the difference
            // is appended inside NGUI colour tags: base 120, plus 150 and plus2 180 give 150
            // followed by a coloured +30.
            float maxValue = UnityEngine.Mathf.Max(baseValue, plusValue);
            value.text = string.Empty + maxValue + (plus2Value <= maxValue ? string.Empty : "[00EF5A] +" + (plus2Value - maxValue) + "[-]");

            // The plus2 and plus bars are clamped to 0.1 to value_Max so they keep a visible
            // sliver, while the base bar below gets only the upper clamp.
            progressbar_plus2_value = UnityEngine.Mathf.Min(value_Max, plus2Value);
            progressbar_plus2_value = UnityEngine.Mathf.Max(progressbar_plus2_value, 0.1f);
            float width = progressbar_bg.transform.localScale.x * progressbar_plus2_value / value_Max;
            UnityEngine.Vector3 target_scale = progressbar_plus2.transform.localScale;
            target_scale.x = width;
            progressbar_plus2.transform.localScale = target_scale;

            progressbar_plus_value = UnityEngine.Mathf.Min(value_Max, plusValue);
            progressbar_plus_value = UnityEngine.Mathf.Max(progressbar_plus_value, 0.1f);
            width = progressbar_bg.transform.localScale.x * progressbar_plus_value / value_Max;
            target_scale = progressbar_plus.transform.localScale;
            target_scale.x = width;
            progressbar_plus.transform.localScale = target_scale;

            progressbar_base_value = UnityEngine.Mathf.Min(value_Max, baseValue);
            width = progressbar_bg.transform.localScale.x * progressbar_base_value / value_Max;
            target_scale = progressbar_base.transform.localScale;
            target_scale.x = width;
            progressbar_base.transform.localScale = target_scale;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void setDescription(string descriptionName)
    {
        if ((descriptionName != null) && descriptionName != string.Empty)
        {
            gameObject.SetActive(true);
            // In text mode the description sprite goes into propertyName, the same sprite the
            // attribute mode uses as its label.
            propertyName.spriteName = descriptionName;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
