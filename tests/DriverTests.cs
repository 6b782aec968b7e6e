/*
 * Checks where model-loading calls put new instances: each model is a fresh clone under the given
 * parent with a reset local transform. As weapons change, upgrade and evolve, the driver keeps
 * exactly one model per mount.
 */
using UnityEngine;
using Xunit;

public class DriverTests {
	//模型在父节点下，位置归零，旋转归一
	static void AssertPlaced(GameObject model, string name, Transform parent, float scale) {
		Assert.Equal(name + "(Clone)", model.name);
		Assert.Same(parent, model.transform.parent);
		Assert.Equal(Vector3.zero, model.transform.localPosition);
		// Exact float equality on each axis: the driver models are expected at scale 1870 on every
		// axis, the others at 1.
		Assert.Equal(Vector3.one * scale, model.transform.localScale);
		Assert.Equal(Quaternion.identity, model.transform.localRotation);
	}

	[Fact]
	public void ModelsAreNewInstancesUnderTheParent() {
		Scene.Build();
		Transform parent = new GameObject("Parent").transform;
		EquipmentManager em = EquipmentManager.instance;
		AssertPlaced(em.GetEquipModel(850, parent), "Equip_1", parent, 1);
		AssertPlaced(em.GetEquipModel(855, parent), "Equip_6", parent, 1);
		AssertPlaced(em.GetWeaponDriverModel(parent), "UI_Driver", parent, 1870);
		AssertPlaced(UIWeaponManager.instance.GetWeaponDriverModel(parent), "UI_Driver", parent, 1870);
		// Four placed models, because both driver-model calls add a child and neither replaces the
		// other.
		Assert.Equal(4, parent.childCount);
		Assert.Equal("Equip_1_2(Clone)", em.GetEquipConfig(850).GetLevelModel(2).name);
		// Level 9 of equipment 850 is expected to reuse the level-5 model; EquipmentTests treats 5
		// as that item's max level.
		Assert.Equal("Equip_1_5(Clone)", em.GetEquipConfig(850).GetLevelModel(9).name);
		Assert.Equal("Gun_1(Clone)", UIWeaponManager.instance.GetLevelModel(0).name);
		Assert.Equal("Gun_3(Clone)", UIWeaponManager.instance.GetLevelModel(3).name);
		Assert.NotSame(em.GetEquipModel(851), em.GetEquipModel(851));
	}

	[Fact]
	public void WeaponOnItsDriver() {
		Scene.Build();
		WeaponDriver driver = WeaponDriver.instance;
		WeaponDriver.instance.PlayAni(1100);
		GameObject firstGun = driver.gunPos1.GetChild(0).gameObject;
		WeaponDriver.instance.PlayAni(1101);
		// PlayAni replaces the gun instead of adding one; the counts below confirm one child per
		// mount.
		Assert.NotSame(firstGun, driver.gunPos1.GetChild(0).gameObject);
		AssertPlaced(driver.gunPos1.GetChild(0).gameObject, "Gun_1", driver.gunPos1, 1);
		AssertPlaced(driver.gunPos2.GetChild(0).gameObject, "Gun_1", driver.gunPos2, 1);
		GameObject role = driver.rolePos.GetChild(0).gameObject;
		AssertPlaced(role, "Role_101", driver.rolePos, 1);
		Assert.Equal(20, role.layer);
		// Exactly one trigger: the clone's Animator starts empty, so PlayAni set IsOnDriver once.
		Assert.Equal(new[] { "IsOnDriver" }, role.GetComponent<Animator>().triggers);
		Assert.Equal(1, driver.gunPos1.childCount);
		Assert.Equal(1, driver.gunPos2.childCount);
		Assert.Equal(1, driver.rolePos.childCount);

		WeaponDriver.instance.PlayUpgeade();
		Assert.Equal(new[] { "IsPlayUpgrade" }, driver.gunPos1.GetChild(0).GetComponent<Animator>().triggers);
		Assert.Equal(new[] { "IsPlayUpgrade" }, driver.gunPos2.GetChild(0).GetComponent<Animator>().triggers);
		Assert.Equal(new[] { "IsShapeChange" }, driver.driverAnimator.triggers);

		UIWeaponManager.instance.OnBuyEvoLevel(1101, PayPos.WeaponUpgrade);
		// After the evolution purchase, OnGunUpgradeHalf is expected to swap both guns to Gun_2 in
		// place, still one per mount.
		WeaponDriver.instance.OnGunUpgradeHalf();
		Assert.Equal("Gun_2(Clone)", driver.gunPos1.GetChild(0).gameObject.name);
		Assert.Equal("Gun_2(Clone)", driver.gunPos2.GetChild(0).gameObject.name);
		Assert.Equal(1, driver.gunPos1.childCount);
	}
}
