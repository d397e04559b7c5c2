/*
 * Cosmetic data asset that adds an icon sprite to PrilaLia.CosmeticData.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "ProjectCosmeticData", menuName = "Ellavio/ProjectCosmeticData", order = 1)]
public class ProjectCosmeticData : PrilaLia.CosmeticData
{
    public Sprite icon;
}
