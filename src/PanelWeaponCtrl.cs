/*
 * Shows the equipped weapon and its count on the HUD. A "WeaponType" event makes one matching
 * panel active. A "WeaponValue" event writes a count whose format depends on the stored type, so
 * the type should arrive first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelWeaponCtrl : InternalTriggerCtrl
{

    /// <summary>
    /// Values match the integer payload of "WeaponType". A number outside 0 to 5 casts without
    /// error and matches no panel, so every panel stays off.
    /// </summary>
    enum kWeaponType
    {
        None = 0,
        Sword = 1,
        Axe = 2,
        Pickaxe = 3,
        Pike = 4,
        Crossbow = 5

    }

    Text WeaponTxt;

    public GameObject panelWeaponSwoard;
    public GameObject panelWeaponAxe;
    public GameObject panelWeaponPike;
    public GameObject panelWeaponPickaxe;
    public GameObject panelWeaponCrossbow;

    kWeaponType weaponType = kWeaponType.None;

    public override void InternalTrigger(string eventName = null, string payload = null)
    {
        switch (eventName)
        {
            case "WeaponValue":
                {
                    if (payload != null)
                    {
                        // int.Parse throws on a payload that is not an integer.
                        SetWeaponTextFunction(int.Parse(payload));
                    }
                    break;
                }

            case "WeaponType":
                {
                    if (payload != null)
                    {
                        weaponType = (kWeaponType)int.Parse(payload);
                        SetPanels(weaponType);
                    }
                    break;
                }

        }
    }

    /// <summary>
    /// Sword and None show no count. Other weapons are padded to two digits, so 7 becomes "x07" and
    /// 12 becomes "x12".
    /// </summary>
    void SetWeaponTextFunction(int val)
    {
        switch (weaponType)
        {
            case kWeaponType.Sword:
            case kWeaponType.None:
                {
                    WeaponTxt.text = string.Empty;
                    return;
                }
        }

        if (val < 10)
        {
            WeaponTxt.text = "x0" + val.ToString();
        }
        else
        {
            WeaponTxt.text = "x" + val.ToString();
        }
    }

    /// <summary>
    /// Resetting first means at most one panel is active. Type None leaves all of them off.
    /// </summary>
    void SetPanels(kWeaponType type)
    {
        ResetPanels();
        switch (type)
        {
            case kWeaponType.Sword:
                {
                    panelWeaponSwoard.SetActive(true);
                    break;

                }
            case kWeaponType.Axe:
                {
                    panelWeaponAxe.SetActive(true);
                    break;

                }
            case kWeaponType.Pike:
                {
                    panelWeaponPike.SetActive(true);
                    break;

                }
            case kWeaponType.Pickaxe:
                {
                    panelWeaponPickaxe.SetActive(true);
                    break;

                }
            case kWeaponType.Crossbow:
                {
                    panelWeaponCrossbow.SetActive(true);
                    break;

                }
        }
    }

    void ResetPanels()
    {
        panelWeaponSwoard.SetActive(false);
        panelWeaponAxe.SetActive(false);
        panelWeaponPike.SetActive(false);
        panelWeaponPickaxe.SetActive(false);
        panelWeaponCrossbow.SetActive(false);

    }

    void Start()
    {
        // The count text is found by scene name, and every panel starts hidden until a type
        // arrives.
        WeaponTxt = GameObject.Find("CameraWeaponTxt").GetComponent<Text>();
        ResetPanels();
    }
}
