/*
 * Data shape for the single weapon config. BindData splits the comma-separated strings from the
 * file into arrays, and levels holds one entry per weapon level, looked up by levelId.
 */
using System.Collections.Generic; 
using System;

public class UIWeaponConfig
{
    public int WeaponId;			//武器的ID
    public string weaponDes;		//描述
    public int levelCount;			//几阶装备
    public string levelInfo;		//最高等级
    public string evoPrice;			//进阶花费
    public string oneKeyPrice;      //一件进阶的花费
    public string weaponModel;		//模型
    public List<UIWeaponLevelConfig> levels;//等级信息
    /// <summary>
    /// [NonSerialized] covers levelInfos alone; the three arrays after it carry no such attribute.
    /// </summary>
    [NonSerialized]
    public int[] levelInfos;
    public string[] weaponModels;
    public int[] evoPrices;
    public int[] oneKeyPrices;

    //得到等级的配置
    public UIWeaponLevelConfig GetLevelConfig(int level)
    {
        // Linear search; a level with no matching levelId returns null.
        foreach (UIWeaponLevelConfig uwlc in levels)
        {
            if (uwlc.levelId == level)
            {
                return uwlc;
            }
        }
        return null;
    }

    //绑定数据
    public void BindData()
    {
        // A null source string leaves its array unchanged.
        EquipmentManager.StrToIntArry(levelInfo, ref levelInfos);
        EquipmentManager.StrToStringArry(weaponModel, ref weaponModels);
        EquipmentManager.StrToIntArry(evoPrice, ref evoPrices);
        EquipmentManager.StrToIntArry(oneKeyPrice, ref oneKeyPrices);
    }

}

public class UIWeaponLevelConfig {
    public int levelId;					//等级ID
    public int starCount;				//星星数量
    public string upgradePrice;			//升级价格，以一个ItemID和几个ItemID为形式的字符串
    public int upgradeCount;			//几次升级券可以升级一级
    public int demage;					//该等级的伤害
    public int quality;					//品质
}
