/*
 * Checks equipment stats by level, ownership and purchases against the shipped config. Each test
 * starts from a fresh scene, so item counts and saved values reset. Purchases are checked through
 * ItemManager counts: item 1 starts at 20000 and is spent on equipment.
 */
using System.Collections.Generic;
using Xunit;

public class EquipmentTests {
	[Fact]
	public void StatsByLevel() {
		Scene.Build();
		EquipmentManager em = EquipmentManager.instance;
		EquipmentConfig ec = em.GetEquipConfig(850);
		Assert.Equal(10, ec.GetLevelCd(0));
		Assert.Equal(9, ec.GetLevelCd(2));
		Assert.Equal(6, ec.GetLevelCd(9));
		Assert.Equal(10, ec.GetCurLevelCD());
		Assert.Equal(10, em.GetCurEquipCD());
		Assert.Equal(150, ec.GetLevelDamage(2));
		Assert.Equal(70, ec.GetDemageAdd(4));
		Assert.Equal("rwsj_txt_s", ec.GetQualitySprite(3));
		Assert.Equal("rwsj_txt_ss", ec.GetQualitySprite(4));
		Assert.Equal("rwsj_txt_ss", ec.GetQualitySprite(7));
		Assert.Equal(1, ec.GetBuyPrice());
		Assert.Equal(2, ec.GetLevelUpgradePrice(1));
		Assert.Equal(5, ec.GetLevelUpgradePrice(5));
	}

	[Fact]
	public void Ownership() {
		Scene.Build();
		EquipmentManager em = EquipmentManager.instance;
		Assert.Equal(850, em.GetCurrentEquipId());
		Assert.Equal(853, em.GetEquipidByRole(103));
		Assert.Equal("equip_851", em.GetEquipSpriteByRole(101));
		Assert.Equal(new List<int> { 850, 851, 852, 853, 854, 855 }, em.GetLockedEquipId());
		// Nothing is owned at first, so the current equipment (850, for the default role 100)
		// counts as not owned until it is bought.
		Assert.False(em.IsGetCurrentEquip());
		em.OnBuyEquipment(850, PayPos.WeaponUpgrade);
		Assert.True(em.IsGetCurrentEquip());
		Assert.Equal(new List<int> { 851, 852, 853, 854, 855 }, em.GetLockedEquipId());
		for (int id = 851; id < 855; id++) {
			em.OnBuyEquipment(id, PayPos.WeaponUpgrade);
		}
		Assert.False(em.IsGetAllEquip());
		em.OnBuyEquipment(855, PayPos.WeaponUpgrade);
		Assert.True(em.IsGetAllEquip());
		Assert.False(em.IsCruEquipMaxLevel());
		// 849 is outside the ids 850 to 855, yet it is expected to report max level.
		Assert.True(em.IsCruEquipMaxLevel(849));
		ItemManager.instance.UpgradeItemTo(850, 5);
		Assert.True(em.IsCruEquipMaxLevel());
	}

	[Fact]
	public void BuyEquipment() {
		Scene.Build();
		EquipmentManager.instance.OnBuyEquipment(851, PayPos.WeaponUpgrade);
		Assert.Equal(1, ItemManager.instance.GetItem(851).Count);
		// Equipment 851 costs 2000, so item 1 goes from 20000 to 18000.
		Assert.Equal(18000, ItemManager.instance.GetItem(1).Count);
	}

	[Fact]
	public void BuyWithoutCurrencyGoesToPaymentAndWaitsForPaid() {
		Scene.Build();
		// Leaves 1000 of item 1, less than the 2000 price.
		ItemManager.instance.UseItem(1, 19000);
		EquipmentManager.instance.OnBuyEquipment(851, PayPos.WeaponUpgrade);
		Assert.Equal(0, ItemManager.instance.GetItem(851).Count);
		Assert.Equal(1000, ItemManager.instance.GetItem(1).Count);
		PaymentManager.instance.paid = true;
		EquipmentManager.instance.OnBuyEquipment(851, PayPos.WeaponUpgrade);
		Assert.Equal(1, ItemManager.instance.GetItem(851).Count);
		// With paid set, PaymentManager credits the price to item 1 and the retried charge takes
		// it back. The balance returns to 1000 and one 851 is added.
		Assert.Equal(1000, ItemManager.instance.GetItem(1).Count);
	}

	[Fact]
	public void UpgradeEquipment() {
		Scene.Build();
		EquipmentManager em = EquipmentManager.instance;
		Assert.Equal(2, em.GetUpgradeEquipmentPriceId(852));
		em.OnUpgradeEquipment(852, PayPos.WeaponUpgrade);
		Assert.Equal(2, ItemManager.instance.GetItem(852).Level);
		// The upgrade charges 500 of item 1 and sets the level to 2; the next upgrade price id
		// moves from 2 to 3.
		Assert.Equal(19500, ItemManager.instance.GetItem(1).Count);
		Assert.Equal(3, em.GetUpgradeEquipmentPriceId(852));
	}
}
