/*
 * Runs the example as a console program: builds the scene, initializes equipment as the game's
 * loader does, mounts the current weapon on the driver, and prints every model under the three
 * mounts with its layer.
 */
using System;
using UnityEngine;

//做引擎和场景做的事：搭好场景，像游戏的加载器一样初始化，然后把当前角色的武器放到炮杆上
public class Program {
	public static void Main(string[] args) {
		// Must come first, because AddComponent runs Awake, which sets the static instance fields
		// used on the next lines.
		WeaponDriver driver = BuildScene();
		EquipmentManager.instance.Initialize();
		WeaponDriver.instance.PlayAni(UIWeaponManager.instance.GetCurWeaponId());

		foreach (Transform pos in new Transform[] { driver.gunPos1, driver.gunPos2, driver.rolePos }) {
			for (int i = 0; i < pos.childCount; i++) {
				GameObject model = pos.GetChild(i).gameObject;
				Console.WriteLine(pos.gameObject.name + ": " + model.name + " (layer " + model.layer + ")");
			}
		}
	}

	//场景里的物体：管理器，和在检视面板里连好位置的炮杆
	public static WeaponDriver BuildScene() {
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<ItemManager>();
		managers.AddComponent<RolePropertyManager>();
		managers.AddComponent<RoleManager>();
		managers.AddComponent<EquipmentManager>();
		managers.AddComponent<UIWeaponManager>();

		GameObject driverObject = new GameObject("WeaponDriver");
		WeaponDriver driver = driverObject.AddComponent<WeaponDriver>();
		// These are set after AddComponent, so WeaponDriver's Awake has already run without these
		// mounts.
		driver.gunPos1 = new GameObject("GunPos1").transform;
		driver.gunPos2 = new GameObject("GunPos2").transform;
		driver.rolePos = new GameObject("RolePos").transform;
		driver.driverAnimator = new GameObject("UI_Driver").AddComponent<Animator>();

		return driver;
	}
}
