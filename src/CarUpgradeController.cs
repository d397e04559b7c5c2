/*
 * Shows the car's equipped upgrades by switching which child part is active, swapping the body's
 * material, or replacing the whole car object. Awake records this instance as Current and takes
 * the sirens under the headlights; Start replays every equipped upgrade except BODY, and while
 * enabled the CarUpgraded event equips new ones. Equip turns a clientId into an index in
 * CarUpgradeManager's list for that category, and ChangeBodyPart routes that index by category.
 */
using System;
using KWCore.Utils;
using NaughtyAttributes;
using UnityEngine;

public class CarUpgradeController : MonoBehaviour
{
    [SerializeField]
    private Transform m_headLightsParent;

    [SerializeField]
    private Transform m_grillParent;

    [SerializeField]
    private Transform m_wheelsParent;

    [SerializeField]
    private MeshRenderer m_bodyRenderer;

    [SerializeField]
    [ReadOnly]
    private SirensController m_sirens;

    public SirensController Sirens => m_sirens;
    /// <summary>
    /// Set in Awake, so it points to whichever instance woke last.
    /// </summary>
    public static CarUpgradeController Current { get; private set; }

    private void OnValidate()
    {
        // Fills the renderer only when none is assigned, searching under the first child only.
        if (!m_bodyRenderer)
        {
            m_bodyRenderer = transform.GetChild(0).GetComponentInChildren<MeshRenderer>();
        }
    }

    private void Awake()
    {
        Current = this;
        m_sirens = m_headLightsParent.GetComponentInChildren<SirensController>();
        // Stopped here and again at the end of Start, because RefreshUpgrades can pick new
        // headlight sirens and call Play on them.
        m_sirens.Stop();
    }

    private void OnEnable()
    {
        GameplayEvents.CarUpgraded += GameplayEvents_CarUpgraded;
    }

    private void OnDisable()
    {
        GameplayEvents.CarUpgraded -= GameplayEvents_CarUpgraded;
    }

    private void Start()
    {
        RefreshUpgrades();
        m_sirens.Stop();
    }

    private void GameplayEvents_CarUpgraded(CarUpgradeManager.UpgradeCategory upgradeCategory, string clientId)
    {
        Equip(upgradeCategory, clientId);
    }

    public void Equip(CarUpgradeManager.UpgradeCategory upgradeCategory, string clientId)
    {
        // FindIndex gives -1 when no clientID matches; for part categories that becomes child 0,
        // the empty, so the part is hidden. Example: a match at index 2 makes child 3 active.
        int index = Array.FindIndex(CarUpgradeManager.Instance.GetCarUpgrades(upgradeCategory), data => data.clientID == clientId);
        ChangeBodyPart(upgradeCategory, index);
    }

    private void ChangeBodyPart(CarUpgradeManager.UpgradeCategory upgradeCategory, int index)
    {
        switch (upgradeCategory)
        {
            case CarUpgradeManager.UpgradeCategory.GRILL:
                ChangeBodyPartInternal(m_grillParent, index);

                break;
            case CarUpgradeManager.UpgradeCategory.HEAD_LIGHTS:
                ChangeBodyPartInternal(m_headLightsParent, index);
                // The +1 matches the offset in ChangeBodyPartInternal, so the sirens come from
                // the headlight object just made active. The empty child 0 has none, so the last
                // sirens are kept.
                SirensController sirens = m_headLightsParent.GetChild(index + 1).GetComponentInChildren<SirensController>();
                if (sirens != null)
                {
                    m_sirens = sirens;
                    m_sirens.Play();
                }
                break;
            case CarUpgradeManager.UpgradeCategory.WHEELS:
                ChangeBodyPartInternal(m_wheelsParent, index);
                break;
            case CarUpgradeManager.UpgradeCategory.BODY:
                ChangeCarModel(index);
                break;
            case CarUpgradeManager.UpgradeCategory.PAINT:
                ChangeBodyMaterial(index);
                break;
        }
    }

    private void RefreshUpgrades()
    {
        CarUpgradeManager.CarUpgradeData[] equippedUpgrades = CarUpgradeManager.Instance.GetEquippedUpgrades();

        foreach(var upgradeData in equippedUpgrades)
        {
            // BODY is skipped because equipping it spawns a new car and destroys this one.
            if(upgradeData.upgradeCategory != CarUpgradeManager.UpgradeCategory.BODY)
            {
                GameplayEvents_CarUpgraded(upgradeData.upgradeCategory, upgradeData.clientID);
            }
        }
    }

    private void ChangeCarModel(int index)
    {
        // The new car takes this car's position, rotation and parent; Destroy takes effect at the
        // end of the frame.
        GameObject.Instantiate(CarUpgradeManager.Instance.GetCarUpgrades(CarUpgradeManager.UpgradeCategory.BODY)[index].extraAssets[0], transform.position, transform.rotation, transform.parent);
        Destroy(gameObject);
    }

    private void ChangeBodyMaterial(int index)
    {
        var bodies = CarUpgradeManager.Instance.GetCarUpgrades(CarUpgradeManager.UpgradeCategory.PAINT);
        // The cast gives null if the asset is not a Material, and that null is then assigned.
        m_bodyRenderer.sharedMaterial = bodies[index].extraAssets[0] as Material;
        
    }

    private void ChangeBodyPartInternal(Transform parent, int index)
    {
        // bodyPart objects have and empty where there is no body part equipped so offset index to account for it.
        index = index + 1;

        // Exactly the child at the offset index stays active; if it is past the last child, all of
        // them end up inactive.
        for (int i = 0; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive(i == index);
        }
    }
}
