/*
 * Runs the weapon upgrade and evolution flow for the UI against a single UIWeaponConfig shared by
 * every weapon. A weapon's level and its count of spent upgrade tickets are kept through
 * PlayerUtils, under keys built from the weapon ID. Its evolution stage is the Level of the
 * matching ItemManager item. Purchases first try to spend owned items; when that fails, a
 * PaymentManager purchase is started, and its callback retries using the weapon ID and pay
 * position stored in fields. Weapon IDs are role IDs shifted by 1000, so role 100 owns weapon
 * 1100.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class UIWeaponManager : MonoBehaviour
{

    public static UIWeaponManager instance;

    //武器配置
    private UIWeaponConfig weaponConfig;
   // 武器的ID
    private int weaponID=0;
   // 购买的武器ID
    private int buyWeaponId=0;

    //购买升级券的购买点
    private PayPos curPayPos;

    void Awake()
    {
        instance = this;
    }

    //初始化武器配置
    public void Initialize()
    {
        // BindData must follow the load, because the level caps, models and prices are read from
        // the arrays it fills. An update callback for UIWeaponConfig reloads and rebinds.
        FileUtil.loadConfig("UIWeaponConfig", ref weaponConfig, OnCfgUpdateResult, false);
        weaponConfig.BindData();
    }

    //读取配置表的回调
    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName == "UIWeaponConfig")
        {
            Initialize();
        }
    }


    //通过角色的ID得到 武器的ID
    public int GetWeaponIdByRole(int roleId)
    {
        return roleId - 100 + 1100;
    }

    //通过武器的ID得到 角色的ID
    public int GetRoleIdByWeapon(int weaponId)
    {
        return weaponId + 100 - 1100;
    }

    //得到武器某个进阶等级的 进阶花费的ID
    public int GetWeaponEvoPriceId(int weaponId, int evoLevel)
    {
        UIWeaponConfig uwc = GetWeaponConfig(weaponId);
        // Stage 3 logs an error and returns price ID 0. Otherwise stage 1 reads evoPrices[0] and
        // stage 2 reads evoPrices[1].
        if (evoLevel == 3)
        {
            Debug.LogError("三级已经满级");
            return 0;
        }
        return uwc.evoPrices[evoLevel - 1];
    }

    //得到武器某个进阶等级的一件进阶到满级的花费
    public int GetWeaponOneKeyEvoPrice(int weaponId, int evoLevel)
    {
        UIWeaponConfig uwc = GetWeaponConfig(weaponId);
        if (evoLevel == 3)
        {
            Debug.LogError("三级已经满级");
            return 0;
        }
        return uwc.oneKeyPrices[evoLevel - 1];
    }

    //得到武器配置
    public UIWeaponConfig GetWeaponConfig(int weaponId = 1100)
    {
        // The weaponId argument is ignored; every weapon gets the same config.
        return weaponConfig;
    }

    //点击购买武器升级券
    public void OnBuyUpgradeCount(int weaponId, PayPos pos)
    {
        // The ID and pay position are saved so LackCurrencyResult can repeat this call after a
        // successful top-up purchase.
        buyWeaponId = weaponId;
        curPayPos = pos;
        int curLevel = GetWeaponLevel(weaponId);
        LogSender.SaveIntentPayInfo(PayReason.UpgradeItem, weaponId, ItemManager.instance.GetItem(weaponId).Level, curLevel+1, pos, "");
        Item item = GetLevelUpgradeItem(weaponId,curLevel);   //升级必要的材料
        // Only the first material item from the current level's upgradePrice is charged. If
        // UseItem fails, the shortfall purchase is started instead of adding progress.
        if (ItemManager.instance.UseItem(item.itemId, item.Count))//扣款成功
        {
            AddUpgradeCount(weaponId);         //升级次数+1
        }
        else
        {
            PaymentManager.instance.StartBuyItem(-1, item.itemId, item.Count, LackCurrencyResult);
        }
    }

    //缺货之后的回调
    void LackCurrencyResult(bool result, int cid, int num)
    {
        // A failed purchase ends the flow; a successful one re-enters OnBuyUpgradeCount, which
        // tries the charge again.
        if (result)
        {
            OnBuyUpgradeCount(buyWeaponId, curPayPos);
        }
    }

    //得到升级需要的券的ID
    public UIWeaponLevelConfig GetLevelConfig(int weaponId, int level)
    {
        return GetWeaponConfig(weaponId).GetLevelConfig(level);
    }

    //点击了购买进阶道具
    public void OnBuyEvoLevel(int weaponId, PayPos pos)
    {
        buyWeaponId = weaponId;
        curPayPos = pos;
        int curLevel = GetWeaponLevel(weaponId);

        LogSender.SaveIntentPayInfo(PayReason.UpgradeItem, weaponId, ItemManager.instance.GetItem(weaponId).Level, curLevel + 1, pos, "");
        PayPrice evoPrice = GetBuyEvolevelPrice(weaponId);
        // Only a Currency price is handled; for any other pay type the method returns without
        // charging or evolving.
        if (evoPrice.payType == PayType.Currency)
        {
            if (ItemManager.instance.UseItem(evoPrice.itemId,evoPrice.payNum))	//扣款成功
            {
                AddEvoLevel(weaponId);
            }
			else {
                PaymentManager.instance.StartBuyItem(-1, evoPrice.itemId, evoPrice.payNum, EvoLackCurrencyResult);
            }
        }	
    }

    //得到进阶的价格
    public PayPrice GetBuyEvolevelPrice(int weaponId)
    {
        int evoLevel = GetEvoLevel(weaponId);
        int priceID = GetWeaponEvoPriceId(weaponId, evoLevel);
        PayPrice evoPrice = PayTools.GetPrice(priceID);
        return evoPrice;
    }

    //点击了一键进阶
    public void OnBuyOneKeyEvole(int weaponId)
    {
        weaponID = weaponId;
        // The evolution stage is read before the purchase. weaponID is stored so OneKeyEvoResult
        // knows which weapon to advance, and it advances one stage per successful callback.
        int priceID=instance.GetWeaponOneKeyEvoPrice(weaponId,GetEvoLevel(weaponId));
        PayTools.UpgradeMaxItem(weaponId, priceID, GetEvoLevel(weaponId), PayPos.WeaponUpgrade, OneKeyEvoResult);
    }

    //一键进阶的回调
    void OneKeyEvoResult(bool result)
    {
        if (result)
        {
            AddEvoLevel(weaponID);
        }
    }

    //进阶缺货的回调
    void EvoLackCurrencyResult(bool result, int cid, int num)
    {
        if (result)
        {
            OnBuyEvoLevel(buyWeaponId, curPayPos);
        }
    }

    //升级次数+1
    void AddUpgradeCount(int weaponId)
    {
        int curLevel = GetWeaponLevel(weaponId);
        int curEvoLevel = GetEvoLevel(weaponId);
        // Each level config sets how many tickets one level costs. For example, with a limit of 2
        // and one stored ticket, this step reaches 2, the count drops to 0 and the level rises.
        int upgradeLimit = GetWeaponConfig(weaponId).GetLevelConfig(curLevel).upgradeCount;
        int upgradeCount = GetUpgradeCount(weaponId);
        upgradeCount++;
        if (upgradeCount >= upgradeLimit) //可以升一级
        {
            // At the current stage's level cap the ticket is still counted but no level is gained,
            // so the stored count can exceed the limit.
            if (curLevel < GetWeaponMaxLevel(curEvoLevel)) //还没到最高级
            {
                upgradeCount -= upgradeLimit;
                AddLevel(weaponId);
            }
        }
        SetUpgradeCount(weaponId, upgradeCount);
        OnEquipmentUpgradeEvent evt = new OnEquipmentUpgradeEvent(weaponId);
        // The event is sent on every ticket, whether or not the level changed.
        GameEventDispatcher.dispatcherEvent(OnEquipmentUpgradeEvent.Evt_Tag, evt);
    }

    //增加等级
    void AddLevel(int weaponId)
    {
        int curLevel = GetWeaponLevel(weaponId);
        int curEvoLevel = GetEvoLevel(weaponId);
        int maxLevel = GetWeaponMaxLevel(curEvoLevel);
        // Stops at the current stage's cap; AddUpgradeCount checks the same cap before calling.
        if (curLevel == maxLevel)
        {
            return;
        }
        curLevel++;
        SetWeaponLevel(weaponId, curLevel);
    }

    //增加进阶
    public void AddEvoLevel(int weaponId)
    {
        int curEvoLevel = GetEvoLevel(weaponId);
        int maxLevel = GetWeaponMaxLevel(curEvoLevel);
        // Below the last stage, the ticket count is reset, the level is set one above the current
        // stage's cap, and the item level becomes the next stage. With caps 5,10,15 and stage 1,
        // the weapon moves to level 6 and stage 2.
        if (curEvoLevel < GetWeaponMaxEvoLevel())
        {
            SetUpgradeCount(weaponId, 0);
            SetWeaponLevel(weaponId, maxLevel + 1);
            ItemManager.instance.UpgradeItemTo(weaponId, curEvoLevel + 1);
        }
    }

    //设置角色对应的武器等级
    void SetWeaponLevel(int weaponId, int level)
    {
        PlayerUtils.Save("UIWeaponLevel" + weaponId, level);
    }

    //得到GetWeaponLevel
    public int GetWeaponLevel(int weaponId)
    {
        // An unsaved weapon starts at level 1; the upgrade count below defaults to 0.
        return PlayerUtils.GetInt("UIWeaponLevel" + weaponId, 1);
    }

    //设置武器的升级次数
    void SetUpgradeCount(int weaponId, int upgradeCount)
    {
        PlayerUtils.Save("UISetUpgradeCount" + weaponId, upgradeCount);
    }

    //得到已经使用的升级次数
    public int GetUpgradeCount(int weaponId)
    {
        return PlayerUtils.GetInt("UISetUpgradeCount" + weaponId, 0);
    }

    //得到武器的最高等级
    public int GetWeaponMaxLevel(int evoLevel = 3)
    {
        // levelInfos holds the level cap of each evolution stage, and stage 0 shares the first
        // cap. With 5,10,15, stages 0 and 1 give 5, stage 2 gives 10 and stage 3 gives 15.
        if (evoLevel == 0)
        {
            return weaponConfig.levelInfos[0];
        }
        else
        {
            return weaponConfig.levelInfos[evoLevel - 1];
        }
    }

    //得到武器的进阶就
    public int GetWeaponMaxEvoLevel()
    {
        // The number of stages equals the number of entries in levelInfo.
        return weaponConfig.levelInfos.Length;
    }

    //得到当前武器的进阶等级
    public int GetEvoLevel(int weaponID)
    {
        Item weaponItem = ItemManager.instance.GetItem(weaponID);
        return weaponItem.Level;
    }

    //得带连接武器的炮杆
    public GameObject GetWeaponDriverModel(Transform parentPos = null)
    {
        GameObject eqModel = Resources.Load("Players/Weapon/UI_Driver") as GameObject;
        GameObject eqInstance = GameObject.Instantiate(eqModel) as GameObject;
        if (parentPos != null)
        {
            eqInstance.transform.parent = parentPos;
            eqInstance.transform.localPosition = Vector3.zero;
            eqInstance.transform.localScale = Vector3.one * 1870;
            eqInstance.transform.localRotation = Quaternion.identity;
        }
        return eqInstance;
    }
    //得到等级对应的模型
    public GameObject GetLevelModel(int level = 0)
    {
        string path;
        string[] levelModels = weaponConfig.weaponModels;
        if (level == 0)
        {
            path = levelModels[0];
        }
        else
        {
            // Levels 0 and 1 both use the first model, and any level past the list uses the last
            // one.
            if (level <= levelModels.Length)
            {
                path = levelModels[level - 1];
            }
            else
            {
                path = levelModels[levelModels.Length - 1];
            }
        }
        GameObject originalModel = Resources.Load(path) as GameObject;
        GameObject model = GameObject.Instantiate(originalModel) as GameObject;
        return model;
    }
    //得到等级对应的伤害
    public int GetLevelDemage(int weaponId,int level)
    {
        UIWeaponConfig uwc = GetWeaponConfig(weaponId);
        //得到角色的加成
        int roleid = GetRoleIdByWeapon(weaponId);
        // The role's property value is truncated to an int and added as a flat amount to the
        // level's base damage.
        float addDemagePer = RolePropertyManager.instance.GetRoleProperty(roleid).GetRoleProperty(0, -1).value;
        return uwc.GetLevelConfig(level).demage + (int)addDemagePer;
    }

    //得到当前等级对应的伤害
    public int GetCurrentDemage()
    {
        int curRoleId = GameDataManager.getCurrentRoleId();
        int curWeaponId = GetWeaponIdByRole(curRoleId);
        float addDemagePer = RolePropertyManager.instance.GetRoleProperty(curRoleId).GetRoleProperty(0, -1).value;
        // Despite the variable name, this is the PlayerUtils weapon level, which selects the level
        // config.
        int curEvoLevel = GetWeaponLevel(curWeaponId);
        int demage = GetWeaponConfig(curWeaponId).GetLevelConfig(curEvoLevel).demage;
        return demage + (int)addDemagePer;
    }

    //得到等级升级需要的材料
	public Item GetLevelUpgradeItem(int weaponId,int level) {
        UIWeaponConfig uwc = GetWeaponConfig(weaponId);
		string upgradePrice = uwc.GetLevelConfig(level).upgradePrice;
		// Only the first item parsed from the level's upgradePrice string is returned.
		return ConfigAnalyse.ChangeStringToItems(upgradePrice)[0];
	}

    //当前武器是否 满级
    public bool IsCurWeaponMaxLevel()
    {
        int weaponId = GetCurWeaponId();
        return !CanWeaponUpgrade(weaponId);
    }

    //当前武器是否满进阶等级
    public bool IsCurWeaponMaxEvoLevel()
    {
        int weaponId = GetCurWeaponId();
        return GetEvoLevel(weaponId) >= GetWeaponMaxEvoLevel();
    }

    //得到当前武器的ID
    public int GetCurWeaponId()
    {
        int curRoleId = GameDataManager.getCurrentRoleId();
        return GetWeaponIdByRole(curRoleId);
    }

    //新升级方式
    public bool CanWeaponUpgrade(int weaponId)
    {
        int curLevel = GetWeaponLevel(weaponId);
        // Compares with the stage-3 cap, so a weapon held at an earlier stage's cap still counts
        // as upgradable and IsCurWeaponMaxLevel stays false.
        return curLevel < GetWeaponMaxLevel(3);
    }

    //判断是否能进阶
    public bool IsEvolve(int weaponId)
    {
        int curLevel = GetWeaponLevel(weaponId);
        int curEvoLevel = GetEvoLevel(weaponId);
        // True once the level reaches the current stage's cap, the point where tickets stop
        // raising the level.
        return curLevel >= GetWeaponMaxLevel(curEvoLevel);
    }

    //能不能够进阶
    public bool GetCanEvolve(int weaponId)
    {
        int curEvoLevel = GetEvoLevel(weaponId);
        return curEvoLevel < GetWeaponMaxEvoLevel();
    }

    //获取品质精灵
    public string GetQualitySprite(int level)
    {
        // Levels 0 and 1 each have their own sprite; every other value uses the third.
        if(level== 0)
        {
            return "pt_bji";
        }
        else if (level == 1)
        {
            return "pt_aji";
        }
        else
        {
           return "pt_sji";
        }
       
    }


    //创造一个武器的配置文件
    [ContextMenu("创造武器配置文件")]
    public void CreateWeaponConfig()
    {
        UIWeaponConfig uwc = new UIWeaponConfig();
        uwc.WeaponId = 850;
        uwc.weaponDes = "这是装备的描述";
        uwc.levelCount = 3;
        uwc.levelInfo = "5,10,15";
        uwc.evoPrice = "15,15,15";
        uwc.weaponModel = "Players/Weapon/Gun_1,Players/Weapon/Gun_2,Players/Weapon/Gun_3";
        uwc.levels = new List<UIWeaponLevelConfig>();

        // Generates 15 levels. Tickets per level are 1,1,2,2,... up to 8, damage is level times
        // 100, and stars cycle 1 to 5. Quality is 0 for levels 1-5, 1 for 6-10 and 2 for 11-15,
        // and upgradePrice is "2_" plus i times 100.
        for (int i = 0; i < 15; i++)
        {
            UIWeaponLevelConfig uwlc = new UIWeaponLevelConfig();
            uwlc.levelId = i + 1;
            uwlc.upgradeCount = i/2 + 1;
            uwlc.demage = (i + 1) * 100;
            uwlc.starCount = (i % 5 + 1);
            uwlc.upgradePrice = "2_" + i*100;

            if (i<5)
            {
                uwlc.quality = 0;
            }else
            {
                if (i < 10)
                {
                    uwlc.quality = 1;
                }else
                {
                    uwlc.quality = 2;
                }
            }
            uwc.levels.Add(uwlc);
        }

        FileUtil.writeConfigToFile("UIWeaponConfig",uwc, false);
    }

    //修改武器配置文件
    [ContextMenu("修改武器配置文件")]
    public void ChangeWeaponConfig()
    {
        // Rewrites the loaded config with two one-key prices, one for each of stages 1 and 2, the
        // only stages GetWeaponOneKeyEvoPrice indexes.
        weaponConfig.oneKeyPrice = "15,15";

        FileUtil.writeConfigToFile("UIWeaponConfig", weaponConfig, false);
    }
}
