/*
 * Loads each role's property values from RolePropertyConfig on Awake. Lookups go by role id, then
 * by type and level, and return the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class RolePropertyManager : MonoBehaviour {
	public static RolePropertyManager instance;
	private List<RoleProperty> roleProperties;		//每个角色的属性

	void Awake() {
		instance = this;
		FileUtil.loadConfig("RolePropertyConfig", ref roleProperties, null, false);
	}

	//得到角色的属性
	public RoleProperty GetRoleProperty(int roleId) {
		foreach (RoleProperty rp in roleProperties) {
			if (rp.roleId == roleId) {
				return rp;
			}
		}
		return null;
	}
}

public class RoleProperty {
	public int roleId;
	public List<RolePropertyValue> properties;

	//得到某个类型、某个等级的属性
	public RolePropertyValue GetRoleProperty(int type, int level) {
		foreach (RolePropertyValue rpv in properties) {
			// Level must match exactly, so a value stored with level -1 is found only by asking
			// for -1.
			if (rpv.type == type && rpv.level == level) {
				return rpv;
			}
		}
		return null;
	}
}

public class RolePropertyValue {
	public int type;			//0是伤害加成
	public int level;			//-1是不分等级
	public float value;
}
