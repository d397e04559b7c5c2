/*
 * On start and on each character select confirmation, copies the male or female sprite set, chosen
 * by CharacterSelectionManager, into the display image and icon of each cosmetic entry in order.
 */
using UnityEngine;

public class CosmeticImageAssigner : MonoBehaviour
{
    [SerializeField] private Sprite[] m_femaleImages;
    [SerializeField] private Sprite[] m_maleImages;
    [SerializeField] private ProjectCosmeticData[] m_cosmetic;

    void Start()
    {
        GameplayEvents.CharacterSelectConfirmed += OfficerSelected;

        Configure();
    }

    void OnDestroy()
	{
        GameplayEvents.CharacterSelectConfirmed -= OfficerSelected;
    }

    void OfficerSelected(CharacterSelectionOfficer.OfficerType type, bool active)
	{
        Configure();
    }

    private void Configure()
    {
        Sprite[] imArray = KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.IsMale()
            ? m_maleImages
            : m_femaleImages;

        int index = 0;

        foreach (ProjectCosmeticData data in m_cosmetic)
        {
			// With 4 entries and 3 sprites, entries 0 to 2 get sprites 0 to 2 and entry 3 keeps
			// what it had.
			if (imArray.IsValidIndex(index))
			{
                data.displayImage = imArray[index];
                data.icon = imArray[index];

                ++index;
            }
        }
    }
}
