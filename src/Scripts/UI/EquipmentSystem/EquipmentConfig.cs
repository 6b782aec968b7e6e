/*
 * Holds one equipment entry loaded from config. InitData parses its comma-separated per-level
 * strings into private arrays, and the level getters then index those arrays, clamping most levels
 * into range. The current level comes from the ItemManager item with the same itemID.
 * EquipmentItem copies a few fields from a config.
 */
using UnityEngine;

public class EquipmentConfig {
	public int itemID;
	public string equipName;
	public string equipDescription;		//在商店栏的描述
	public string equipDetailDes;		//在装备详细界面的描述
	public int priceID;
	public int oneKeyPriceID;			//一键满级价格
	public string skillName;
	public int skillID;				//技能ID
	public string skillDescription;
	//以下都是json数值
	public string levelUpPrice;			//升级价格的ID
	public string levelsCd;				//每级cd
	public string levelsDamage;			//每级伤害
	public string levelsQuality;		//每级品质
	public string levelsModel;			//每级模型

	private int[] upgradePrices;
	private int[] levelCD;				//每级的冷却时间
	private int[] levelDamages;			//等级对应的伤害
	private int[] levelQualitys;		//等级对应的品质
	private string[] levelModels;		//等级对应的模型

	/// <summary>
	/// Must run before any level getter. A null source string leaves its array unassigned (null),
	/// because StrToIntArry returns early.
	/// </summary>
	public void InitData() {
		EquipmentManager.StrToIntArry(levelUpPrice,ref upgradePrices);
		EquipmentManager.StrToIntArry(levelsCd,ref levelCD);
		EquipmentManager.StrToIntArry(levelsDamage,ref levelDamages);
		EquipmentManager.StrToIntArry(levelsQuality,ref levelQualitys);
		EquipmentManager.StrToStringArry(levelsModel,ref levelModels);
	}

	/// <summary>
	/// Level 0 and level 1 both map to index 0, and levels at or past the array length use the last
	/// entry. For example, with five entries, level 3 reads index 2 and level 9 reads index 4.
	/// </summary>
	public int GetLevelCd(int level) {
		int index;
		if (level==0) {
			index=0;
		}else{
			if (level>=levelCD.Length) {
				index=levelCD.Length-1;
			}else{
				index=level-1;
			}
		}
		return levelCD[index];
	}

	public int GetEquipLevel() {
		Item item = ItemManager.instance.GetItem(itemID);
		return item.Level;
	}

	public int GetCurLevelCD() {
		return GetLevelCd(GetEquipLevel());
	}

	/// <summary>
	/// Levels 4 and above all read index 3, so only the first four prices are used; level 2 reads
	/// index 1.
	/// </summary>
	public int GetLevelUpgradePrice(int level) {
		if (level>=4) {
			level=4;
		}
		return upgradePrices[level-1];
	}

	/// <summary>
	/// Damage gained by going from level to level+1. With damages 100,200 and level 1, the result
	/// is 100.
	/// </summary>
	public int GetDemageAdd(int level) {
		return GetLevelDamage(level+1)-GetLevelDamage(level);
	}

	public int GetLevelDamage(int level) {
		return levelDamages[level-1];
	}

	public int GetBuyPrice() {
		return priceID;
	}

	public string GetQualitySprite(int level) {
		int quality;
		if (level <= 0) {
			quality = levelQualitys[0];
		} else {
			if (level >= levelQualitys.Length) {
				quality = levelQualitys[levelQualitys.Length - 1];
			} else {
				quality = levelQualitys[level - 1];
			}
		}
		return EquipmentManager.instance.GetQualitySpriteName(quality);
	}

	//得到等级对应的模型
	public GameObject GetLevelModel(int level=0) {
		string path;
		if (level == 0) {
			path =levelModels[0];
		}else{
			if (level<levelModels.Length) {
				path=levelModels[level-1];
			} else {
				path=levelModels[levelModels.Length-1];
			}
		}
		GameObject originalModel = Resources.Load(path) as GameObject;
		GameObject model = GameObject.Instantiate(originalModel) as GameObject;
		return model;
	}
}

public class EquipmentItem {
	public int itemID;
	public string equipName;
	public string equipDescription;
	public int priceID;
	public string skillName;
	public int skillID;				//技能ID
	public string skillDescription;
	//以下都是json数值
	public string levelUpPrice;			//升级价格的ID
	public string levelsCd;				//每级cd
	public string levelsDamage;			//每级伤害

	/// <summary>
	/// Copies only the ID, name, description, price ID and skill name. The skill ID, skill
	/// description and level strings keep their defaults.
	/// </summary>
	public EquipmentItem(EquipmentConfig ec) {
		this.itemID=ec.itemID;
		this.equipName=ec.equipName;
		this.equipDescription=ec.equipDescription;
		this.priceID=ec.priceID;
		this.skillName=ec.skillName;
	}
}
