using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// The officer's skin tones and the saved choice of officer and tone. Index i of each material list
/// belongs to tone i.
/// </summary>
public class CharacterSelectionManager : MonoSingleton<CharacterSelectionManager>
{
	private const string KEY_SKIN_TONE = "SKIN_TONE";
	private const string KEY_SELECTED_OFFICER = "SELECTED_OFFICER";

	[SerializeField] private List<Material> m_skinMaterials = new List<Material>();
	[SerializeField] private List<Material> m_earsMaterials = new List<Material>();
	[SerializeField] private List<Material> m_noseMaterials = new List<Material>();
	[SerializeField] private List<Material> m_hairMaterials = new List<Material>();

	protected override void Init()
	{
	}

	public int GetSkinToneCount()
	{
		return m_skinMaterials.Count;
	}

	public Material GetSkinMaterialFromIndex(int index)
	{
		return m_skinMaterials[index];
	}

	public Material GetEarsMaterialFromIndex(int index)
	{
		return m_earsMaterials[index];
	}

	public Material GetNoseMaterialFromIndex(int index)
	{
		return m_noseMaterials[index];
	}

	public Material GetHairMaterialFromIndex(int index)
	{
		return m_hairMaterials[index];
	}

	public void SaveSkinTone(int index)
	{
		Ellavio.SetInt(KEY_SKIN_TONE, index);
	}

	public void SelectCharacter(CharacterSelectionOfficer.OfficerType type)
	{
		Ellavio.SetInt(KEY_SELECTED_OFFICER, (int)type);
	}

	public Material GetSkinTone()
	{
		return GetSkinMaterialFromIndex(GetSavedSkinTone());
	}

	public Material GetEarsTone()
	{
		return GetEarsMaterialFromIndex(GetSavedSkinTone());
	}

	public Material GetNoseTone()
	{
		return GetNoseMaterialFromIndex(GetSavedSkinTone());
	}

	public Material GetHairTone()
	{
		return GetHairMaterialFromIndex(GetSavedSkinTone());
	}

	/// <summary>
	/// False until an officer is saved, so the female officer is the fallback.
	/// </summary>
	public bool IsMale()
	{
		return GetSavedOfficer() == CharacterSelectionOfficer.OfficerType.MALE;
	}

	/// <summary>
	/// True until an officer has been saved.
	/// </summary>
	public bool CanShowCharacterSelection()
	{
		return GetSavedOfficer() == CharacterSelectionOfficer.OfficerType.NONE;
	}

	private int GetSavedSkinTone()
	{
		return Ellavio.GetInt(KEY_SKIN_TONE, 0);
	}

	private CharacterSelectionOfficer.OfficerType GetSavedOfficer()
	{
		return (CharacterSelectionOfficer.OfficerType)Ellavio.GetInt(KEY_SELECTED_OFFICER, (int)CharacterSelectionOfficer.OfficerType.NONE);
	}
}
