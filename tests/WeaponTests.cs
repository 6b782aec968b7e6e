/*
 * Checks weapon upgrades, evolution, one-key evolution, per-role weapon state and damage against
 * the shipped weapon config. The tests set weapon levels under UIWeaponLevel<id> and the evolution
 * state through the weapon item's Level. Purchases spend item 2, which starts at 3000, since using
 * 2950 leaves 50.
 */
using System.Collections.Generic;
using Xunit;

public class WeaponTests {
	[Fact]
	public void UpgradeTicketsRaiseTheLevelUpToTheEvolutionsMax() {
		Scene.Build();
		UIWeaponManager wm = UIWeaponManager.instance;
		List<int> events = new List<int>();
		// The dispatcher is static and Scene.Build does not clear it, so this listener stays
		// registered after the test.
		GameEventDispatcher.addEventListener(OnEquipmentUpgradeEvent.Evt_Tag, delegate (GameEvent evt) {
			events.Add(((OnEquipmentUpgradeEvent)evt).EquipId);
		});
		wm.OnBuyUpgradeCount(1100, PayPos.WeaponUpgrade);
		Assert.Equal(2, wm.GetWeaponLevel(1100));
		wm.OnBuyUpgradeCount(1100, PayPos.WeaponUpgrade);
		wm.OnBuyUpgradeCount(1100, PayPos.WeaponUpgrade);
		Assert.Equal(3, wm.GetWeaponLevel(1100));
		Assert.Equal(1, wm.GetUpgradeCount(1100));
		for (int i = 0; i < 7; i++) {
			wm.OnBuyUpgradeCount(1100, PayPos.WeaponUpgrade);
		}
		// Ten purchases stop the level at 5, the first levelInfos cap, while the ticket count
		// keeps rising.
		Assert.Equal(5, wm.GetWeaponLevel(1100));
		Assert.Equal(4, wm.GetUpgradeCount(1100));
		Assert.Equal(300, ItemManager.instance.GetItem(2).Count);
		// Every purchase raises one event, even the ones that no longer raise the level; item 2
		// fell by 2700.
		Assert.Equal(10, events.Count);
		Assert.Equal(1100, events[9]);
	}

	[Fact]
	public void UpgradeTicketWithoutCurrencyWaitsForPayment() {
		Scene.Build();
		UIWeaponManager wm = UIWeaponManager.instance;
		PlayerUtils.Save("UIWeaponLevel1101", 2);
		ItemManager.instance.UseItem(2, 2950);
		wm.OnBuyUpgradeCount(1101, PayPos.WeaponUpgrade);
		Assert.Equal(2, wm.GetWeaponLevel(1101));
		// Without payment the purchase changes nothing: the level stays 2 and item 2 stays at 50.
		Assert.Equal(50, ItemManager.instance.GetItem(2).Count);
		PaymentManager.instance.paid = true;
		wm.OnBuyUpgradeCount(1101, PayPos.WeaponUpgrade);
		Assert.Equal(3, wm.GetWeaponLevel(1101));
		// Paid: the payment credits item 2 and the retried charge takes it back, so 50 remains
		// while the level rises.
		Assert.Equal(50, ItemManager.instance.GetItem(2).Count);
	}

	[Fact]
	public void Evolution() {
		Scene.Build();
		UIWeaponManager wm = UIWeaponManager.instance;
		Assert.Equal(15, wm.GetBuyEvolevelPrice(1100).priceId);
		wm.OnBuyEvoLevel(1100, PayPos.WeaponUpgrade);
		Assert.Equal(2, wm.GetEvoLevel(1100));
		// Each evolution lifts the level one past the previous cap: evolution 2 gives 6 (cap 5)
		// and evolution 3 gives 11 (cap 10). The first evolution costs 500 of item 2.
		Assert.Equal(6, wm.GetWeaponLevel(1100));
		Assert.Equal(2500, ItemManager.instance.GetItem(2).Count);
		ItemManager.instance.UseItem(2, 2500);
		wm.OnBuyEvoLevel(1100, PayPos.WeaponUpgrade);
		Assert.Equal(2, wm.GetEvoLevel(1100));
		PaymentManager.instance.paid = true;
		wm.OnBuyEvoLevel(1100, PayPos.WeaponUpgrade);
		Assert.Equal(3, wm.GetEvoLevel(1100));
		Assert.Equal(11, wm.GetWeaponLevel(1100));
		wm.AddEvoLevel(1100);
		Assert.Equal(3, wm.GetEvoLevel(1100));
		// The evolution price at the max level is 0, and the call logs 三级已经满级, which Scene.Output
		// captures.
		string log = Scene.Output(delegate { Assert.Equal(0, wm.GetWeaponEvoPriceId(1100, 3)); });
		Assert.Contains("三级已经满级", log);
	}

	[Fact]
	public void OneKeyEvolution() {
		Scene.Build();
		UIWeaponManager wm = UIWeaponManager.instance;
		Assert.Equal(15, wm.GetWeaponOneKeyEvoPrice(1102, 1));
		wm.OnBuyOneKeyEvole(1102);
		Assert.Equal(2, wm.GetEvoLevel(1102));
		Assert.Equal(6, wm.GetWeaponLevel(1102));
		Assert.Equal(2500, ItemManager.instance.GetItem(2).Count);
		ItemManager.instance.UseItem(2, 2500);
		wm.OnBuyOneKeyEvole(1102);
		// With item 2 spent and no payment, the second one-key evolution leaves 1102 at evolution
		// 2.
		Assert.Equal(2, wm.GetEvoLevel(1102));
	}

	[Fact]
	public void WeaponState() {
		Scene.Build();
		UIWeaponManager wm = UIWeaponManager.instance;
		Assert.Equal(1102, wm.GetWeaponIdByRole(102));
		Assert.Equal(105, wm.GetRoleIdByWeapon(1105));
		// Defaults follow the cleared prefs: role 100 gives weapon 1100 at level 1 and evolution
		// 1.
		Assert.Equal(1100, wm.GetCurWeaponId());
		Assert.Equal(0, wm.GetUpgradeCount(1100));
		Assert.Equal(1, wm.GetEvoLevel(1100));
		Assert.Equal(15, wm.GetWeaponMaxLevel());
		Assert.Equal(5, wm.GetWeaponMaxLevel(0));
		Assert.Equal(10, wm.GetWeaponMaxLevel(2));
		Assert.Equal(3, wm.GetWeaponMaxEvoLevel());
		Assert.Equal(2, wm.GetLevelConfig(1100, 3).upgradeCount);
		Item ticketPrice = wm.GetLevelUpgradeItem(1100, 3);
		Assert.Equal(2, ticketPrice.itemId);
		Assert.Equal(200, ticketPrice.Count);
		Assert.Equal("pt_bji", wm.GetQualitySprite(0));
		Assert.Equal("pt_aji", wm.GetQualitySprite(1));
		Assert.Equal("pt_sji", wm.GetQualitySprite(2));
		Assert.Equal(1, EquipmentManager.instance.GetWeaponLevel());
		Assert.False(EquipmentManager.instance.IsWeaponMaxLvel());
		Assert.Equal(1, wm.GetWeaponLevel(1100));
		Assert.False(wm.IsCurWeaponMaxLevel());
		Assert.True(wm.CanWeaponUpgrade(1100));
		Assert.False(wm.IsEvolve(1100));
		Assert.True(wm.GetCanEvolve(1100));
		Assert.False(wm.IsCurWeaponMaxEvoLevel());
		PlayerUtils.Save("UIWeaponLevel1100", 5);
		Assert.True(wm.IsEvolve(1100));
		PlayerUtils.Save("UIWeaponLevel1100", 15);
		ItemManager.instance.UpgradeItemTo(1100, 3);
		// Level 15 with item level 3 counts as fully maxed, so the weapon can neither upgrade nor
		// evolve.
		Assert.True(wm.IsCurWeaponMaxLevel());
		Assert.False(wm.CanWeaponUpgrade(1100));
		Assert.False(wm.GetCanEvolve(1100));
		Assert.True(wm.IsCurWeaponMaxEvoLevel());
		ItemManager.instance.UpgradeItemTo(1100, 5);
		Assert.True(EquipmentManager.instance.IsWeaponMaxLvel());
		PlayerUtils.Save("CurrentRoleId", 101);
		// EquipmentManager's check follows the current role: after switching to role 101, the max
		// on 1100 no longer counts.
		Assert.False(EquipmentManager.instance.IsWeaponMaxLvel());
	}

	[Fact]
	public void DamageAddsTheRolesBonus() {
		Scene.Build();
		UIWeaponManager wm = UIWeaponManager.instance;
		Assert.Equal(310, wm.GetLevelDemage(1100, 3));
		Assert.Equal(330, wm.GetLevelDemage(1102, 3));
		Assert.Equal(110, wm.GetCurrentDemage());
		PlayerUtils.Save("CurrentRoleId", 101);
		PlayerUtils.Save("UIWeaponLevel1101", 4);
		// Current damage follows CurrentRoleId and that role's saved level: role 101 at level 4
		// gives 420.
		Assert.Equal(420, wm.GetCurrentDemage());
	}
}
