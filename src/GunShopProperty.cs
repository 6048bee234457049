/// <summary>
/// Shows one weapon property row in the shop. The row can hold a sprite label, a number and two
/// stacked bars scaled against value_Max, or a skill icon with a description sprite, or a
/// description sprite alone. Each setter either fills the row and activates its GameObject, or
/// deactivates it when its name input is missing, so callers hide unused rows by passing an empty
/// name. Start, setProperty and Main have empty bodies here.
/// </summary>
[System.Serializable]
public class GunShopProperty : UnityEngine.MonoBehaviour
{
    public ShopPropertyType propertyType = ShopPropertyType.Attribute;
    public UISprite propertyName;
    public UILabel value;
    public float value_Max = 200f;
    public UISprite progressbar_bg;
    public UISprite progressbar_plus;
    public UISprite progressbar_base;
    public float progressbar_plus_value = 180f;
    public float progressbar_base_value = 150f;
    private string spriteName = "property_damage";
    public UISprite skillIcon;
    public UISprite description;

    public virtual void Start()
    {
    }

    public virtual void setProperty(int tabIdx, int itemIdx, int propertyIdx)
    {
    }

    public virtual void setAttributeValue(string spriteName, float baseValue, float plusValue)
    {
        if ((spriteName != null) && spriteName != string.Empty)
        {
            gameObject.SetActive(true);
            propertyName.spriteName = spriteName;
            propertyName.MakePixelPerfect();

            // The label shows the larger of the two values; prefixing an empty string turns the
            // float into text.
            value.text = string.Empty + UnityEngine.Mathf.Max(baseValue, plusValue);

            // The plus bar is clamped to the range 0.1 to value_Max so it never collapses to zero
            // width. With value_Max 200, a background x scale of 400 and plusValue 250, the clamp
            // gives 200 and the width is 400 * 200 / 200 = 400.
            progressbar_plus_value = UnityEngine.Mathf.Min(value_Max, plusValue);
            progressbar_plus_value = UnityEngine.Mathf.Max(progressbar_plus_value, 0.1f);
            var width = progressbar_bg.transform.localScale.x * progressbar_plus_value / value_Max;
            var target_scale = progressbar_plus.transform.localScale;
            target_scale.x = width;
            progressbar_plus.transform.localScale = target_scale;

            // The base bar gets only the upper clamp and uses the same ratio, so baseValue 100 on
            // that 400-wide background gives a width of 200.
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

    public virtual void setSkillValue(string skillIconName, string descriptionName)
    {
        // The row hides when the icon reference is null or the icon name is empty; descriptionName
        // is assigned as given.
        if (skillIcon != null && skillIconName != string.Empty)
        {
            gameObject.SetActive(true);
            skillIcon.spriteName = skillIconName;
            description.spriteName = descriptionName;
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
            description.spriteName = descriptionName;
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
