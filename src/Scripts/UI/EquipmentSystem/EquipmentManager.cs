/*
 * Scene singleton that owns the equipment config list and answers equipment and weapon questions
 * for the UI. Equipment IDs are derived from role IDs, so role 100 maps to 850 and role 105 to
 * 855. Ownership and levels are read from ItemManager items. Initialize loads the list, parses
 * each entry, then starts UIWeaponManager's own load, so both singletons must have run Awake
 * first. The static string splitters here are also used by EquipmentConfig and UIWeaponConfig.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class EquipmentManager : MonoBehaviour {
	public List<EquipmentConfig> equips;					//装备配置
	public List<EquipmentConfig> weapons;					//武器配置
	public static EquipmentManager instance;

	private int equipId = 0;								//当前选择的ID
	public int EquipMaxLeve = 5;							//装备的最大等级

	public int SelectEquipId {
		get { return equipId; }
		set { equipId = value; }
	}

	//一共有几把装备
	public int EquipCount {
		get { return 6; }
	}

	void Awake() {
		instance = this;
	}

	//通过装备ID获得装备的配置
	public EquipmentConfig GetEquipConfig(int itemId) {
		foreach (EquipmentConfig ec in equips) {
			if (ec.itemID == itemId) {
				return ec;
			}
		}
		Debug.LogError("没有找到这个ID对应的装备-");
		return null;
	}

	//创造一个配置文件
	[ContextMenu("创建装备配置")]
	void CreateEquipConfig() {
		for (int i = 0; i < equips.Count; i++) {
			equips[i].equipDetailDes = "这是页面上的 装备描述";
			equips[i].oneKeyPriceID = 15;
		}
		FileUtil.writeConfigToFile("EquipmentConfig", equips, false);

	}

	//获取当前装备的ID
	public int GetCurrentEquipId() {
		int curRoleId = GameDataManager.getCurrentRoleId();
		return GetEquipidByRole(curRoleId);
	}

	//得到当前装备的CD
	public int GetCurEquipCD() {
		int curRoleId = GameDataManager.getCurrentRoleId();
		int curEquipId = GetEquipidByRole(curRoleId);
		EquipmentConfig ec = GetEquipConfig(curEquipId);
		return ec.GetCurLevelCD();
	}

	//初始化武器配置
	public void Initialize() {
		// The list is recreated before loading. The load callback re-runs this whole method when
		// EquipmentConfig is updated, re-parsing every entry.
		equips = new List<EquipmentConfig>();
		FileUtil.loadConfig("EquipmentConfig", ref equips, OnCfgUpdateResult, false);
		foreach (EquipmentConfig ec in equips) {
			ec.InitData();
		}
		UIWeaponManager.instance.Initialize();
	}

	//读取配置表的回调
	private void OnCfgUpdateResult(string cfgName) {
		if (cfgName == "EquipmentConfig") {
			Initialize();
		}
	}

	//通过装备ID得到模型
	public GameObject GetEquipModel(int equipId,Transform parentPos=null) {
		// Equipment IDs start at 850 and prefab numbers at 1, so ID 850 loads Equip_1 and 852
		// loads Equip_3.
		int index = equipId - 850+1;
		GameObject eqModel = Resources.Load("Players/Equip/Equip_"+index) as GameObject;
		GameObject eqInstance = GameObject.Instantiate(eqModel) as GameObject;
		// When a parent is given, the instance is reset to the parent's origin with unit scale and
		// no rotation.
		if (parentPos!=null) {
			eqInstance.transform.parent = parentPos;
			eqInstance.transform.localPosition = Vector3.zero;
			eqInstance.transform.localScale = Vector3.one;
			eqInstance.transform.localRotation = Quaternion.identity;
		}
		return eqInstance;
	}

	//得带连接武器的炮杆
	public GameObject GetWeaponDriverModel(Transform parentPos=null) {
		GameObject eqModel = Resources.Load("Players/Weapon/UI_Driver") as GameObject;
		GameObject eqInstance = GameObject.Instantiate(eqModel) as GameObject;
		if (parentPos!=null) {
			eqInstance.transform.parent = parentPos;
			eqInstance.transform.localPosition = Vector3.zero;
			eqInstance.transform.localScale = Vector3.one*1870;
			eqInstance.transform.localRotation = Quaternion.identity;
		}
		return eqInstance;
	}

	//得到品质对应的sprite的名字
	public string GetQualitySpriteName(int quality) {
		// Only qualities 0 and 1 have sprites; any other value logs an error and yields null.
		switch(quality) {
		case 0:	return "rwsj_txt_s";
		case 1:	return "rwsj_txt_ss";
		default:
			Debug.LogError("这个品质超出了范围");
			return null;
		}
	}
		
	//点击购买装备
	public void OnBuyEquipment(int equipId,PayPos payPos) {
		EquipmentConfig ec = GetEquipConfig(equipId);
		PayTools.BuyItem(ec.itemID,ec.priceID,1,payPos);
	}
	//点击升级装备
	public void OnUpgradeEquipment(int equipId,PayPos pos) {
		Item item = ItemManager.instance.GetItem(equipId);
		int priceId = GetUpgradeEquipmentPriceId(equipId);
		// Requests the level after the item's current one. The price ID depends on the current
		// level through GetLevelUpgradePrice.
		PayTools.UpgradeItem(equipId,priceId,item.Level+1,pos,null);
	}

	//得到装备的 升级价格ID
	public int GetUpgradeEquipmentPriceId(int equipmentId) {
		EquipmentConfig ec = GetEquipConfig(equipmentId);
		Item item = ItemManager.instance.GetItem(equipmentId);
		int priceId = ec.GetLevelUpgradePrice(item.Level);
		return priceId;
	}

	//根据角色ID拿到对应的炮杆
	public int GetEquipidByRole(int roleId) {
		return 850+roleId-100;
	}

	//根据角色ID拿到对应的枪械的精灵
	public string GetEquipSpriteByRole(int roleId) {
		int curEquipId = GetEquipidByRole(roleId);
		Item equipItem = ItemManager.instance.GetItem(curEquipId);
		return equipItem.spriteName;
	}

	//是否获得了所有的装备
	public bool IsGetAllEquip() {
		// Checks the six consecutive IDs 850 to 855; any item with a count of zero or less means
		// not all are owned.
		for (int i = 0; i < EquipCount; i++) {
			int equipId = 850 + i;
			Item equipItem = ItemManager.instance.GetItem(equipId);
			if (equipItem.Count <= 0) {
				return false;
			}
		}
		return true;
	}

	//是否获得了当前角色的装备
	public bool IsGetCurrentEquip() {
		int curRoleId = GameDataManager.getCurrentRoleId();
		// Writes the shared equipId field, so this also changes SelectEquipId.
		equipId = GetEquipidByRole(curRoleId);
		Item equipItem = ItemManager.instance.GetItem(equipId);
		if (equipItem.Count <= 0) {
			return false;
		}
		return true;
	}

	//得到还没有获得的装备ID
	public List<int> GetLockedEquipId() {
		List<int> lockedIds = new List<int>();
		for (int i = 0; i < EquipCount; i++) {
			Item equipItem = ItemManager.instance.GetItem(850 + i);
			if (equipItem.Count <= 0) {
				lockedIds.Add(equipItem.itemId);
			}
		}
		return lockedIds;
	}

	//当前装备是否是满级
	public bool IsCruEquipMaxLevel(int equipId = -1) {
		if (equipId == -1) {
			//得到当前角色 对应装备ID
			int curRoleId = GameDataManager.getCurrentRoleId();
			equipId = GetEquipidByRole(curRoleId);
		}
		// IDs below 850 are treated as already at max level. Otherwise the item level is compared
		// to EquipMaxLeve, which the Inspector can change from 5.
		if (equipId < 850) {		//武器不需要升级
			return true;
		}
		Item equipItem = ItemManager.instance.GetItem(equipId);
		if (equipItem.Level>= EquipMaxLeve) {
			//满级啦
			return true;
		}
		return false;
	}

	//得到炮台的等级
	public int GetWeaponLevel() {
		Debug.Log("获取当前炮台等级");
		int weaponId = UIWeaponManager.instance.GetCurWeaponId();
		Item weapItem = ItemManager.instance.GetItem(weaponId);
		// Returns the ItemManager item level, which UIWeaponManager.GetEvoLevel reads as the
		// evolution stage. This is not the per-weapon level that UIWeaponManager stores through
		// PlayerUtils.
		return weapItem.Level;
	}

	//检查能不能升级
	public bool IsWeaponMaxLvel() {
		Item weaponItem = ItemManager.instance.GetItem(UIWeaponManager.instance.GetCurWeaponId());
		if (weaponItem.Level>=EquipMaxLeve) {
			return true;
		}
		return false;
	}

	//把逗号分隔的字符串转成整数数组
	public static void StrToIntArry(string data, ref int[] res) {
		if (data == null) {
			return;
		}
		string[] parts = data.Split(',');
		res = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			res[i] = int.Parse(parts[i]);
		}
	}

	//把逗号分隔的字符串转成字符串数组
	public static void StrToStringArry(string data, ref string[] res) {
		if (data == null) {
			return;
		}
		string[] parts = data.Split(',');
		res = new string[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			res[i] = parts[i];
		}
	}
}
 
/// <summary>
/// Event dispatched under Evt_Tag by UIWeaponManager.AddUpgradeCount after every paid upgrade step,
/// carrying the weapon ID.
/// </summary>
public class OnEquipmentUpgradeEvent : GameEvent
{
    public const string Evt_Tag = "OnEquipmentUpgradeEvent";

    public int EquipId;
    public OnEquipmentUpgradeEvent(int _EquipId) : base(Evt_Tag)
    {
        EquipId = _EquipId;
    }
}
