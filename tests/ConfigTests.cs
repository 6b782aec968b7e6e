/*
 * Checks that the equipment and weapon configs load through Scene.Build, that the editor menus
 * write config files that are read back, and what the example program prints. Tests that write use
 * Build(true), so only a temporary copy of the config folder changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class ConfigTests {
	[Fact]
	public void InitializeLoadsBothConfigs() {
		Scene.Build();
		EquipmentConfig ec = EquipmentManager.instance.GetEquipConfig(852);
		Assert.Equal("雷霆炮杆", ec.equipName);
		Assert.Equal(12, ec.GetLevelCd(1));
		UIWeaponConfig uwc = UIWeaponManager.instance.GetWeaponConfig();
		Assert.Equal(15, uwc.levels.Count);
		Assert.Equal(new int[] { 5, 10, 15 }, uwc.levelInfos);
		Assert.Equal(new int[] { 15, 15 }, uwc.oneKeyPrices);
		Assert.Equal("Players/Weapon/Gun_2", uwc.weaponModels[1]);
	}

	[Fact]
	public void CreateEquipConfigMenuWritesAndReloads() {
		Scene.Build(true);
		List<EquipmentConfig> before = EquipmentManager.instance.equips;
		Scene.Menu(EquipmentManager.instance, "创建装备配置");
		Assert.Contains("这是页面上的 装备描述", File.ReadAllText(Path.Combine(FileUtil.configFolder, "EquipmentConfig.json")));
		// NotSame: after the menu writes, the manager holds a new list instead of editing the old
		// one in place.
		Assert.NotSame(before, EquipmentManager.instance.equips);
		EquipmentConfig ec = EquipmentManager.instance.GetEquipConfig(855);
		Assert.Equal("这是页面上的 装备描述", ec.equipDetailDes);
		Assert.Equal(15, ec.oneKeyPriceID);
		Assert.Equal(495, ec.GetLevelDamage(5));
	}

	[Fact]
	public void WeaponConfigMenusWriteTheShippedConfig() {
		string shipped = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Config", "UIWeaponConfig.json"));
		Scene.Build(true);
		string path = Path.Combine(FileUtil.configFolder, "UIWeaponConfig.json");
		// Deleting the copy makes the final comparison depend only on what the two menus write;
		// shipped was read from the build folder, which Build(true) leaves untouched.
		File.Delete(path);
		Scene.Menu(UIWeaponManager.instance, "创造武器配置文件");
		Assert.Null(UIWeaponManager.instance.GetWeaponConfig().oneKeyPrices);
		Assert.Equal(1500, UIWeaponManager.instance.GetLevelConfig(1100, 15).demage);
		Scene.Menu(UIWeaponManager.instance, "修改武器配置文件");
		Assert.Equal(new int[] { 15, 15 }, UIWeaponManager.instance.GetWeaponConfig().oneKeyPrices);
		Assert.Equal(shipped, File.ReadAllText(path));
	}

	[Fact]
	public void ExampleShowsTheCurrentWeaponOnItsDriver() {
		// Main builds its own scene again, so Build here only resets saved values and the config
		// folder. Role_100 comes from the cleared prefs falling back to 100.
		Scene.Build();
		string output = Scene.Output(delegate { Program.Main(new string[0]); });
		Assert.Contains("GunPos1: Gun_1(Clone)", output);
		Assert.Contains("GunPos2: Gun_1(Clone)", output);
		Assert.Contains("RolePos: Role_100(Clone) (layer 20)", output);
	}
}
