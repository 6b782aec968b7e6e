//购买点
public enum PayPos {
	WeaponUpgrade,
}

//购买的原因
public enum PayReason {
	UpgradeItem,
}

//付款方式
public enum PayType {
	Currency,		//游戏货币
	RMB,			//人民币
}

public class PayPrice {
	public int priceId;
	public PayType payType;
	public int itemId;			//付的道具
	/// <summary>
	/// This is per unit; Pay multiplies it by the count.
	/// </summary>
	public int payNum;			//付的数量
}
