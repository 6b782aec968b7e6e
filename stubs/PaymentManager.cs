// 支付服务的替身（计费服务不重建）：总是回答没有付款；只有测试自己的调用能让它付款。
// A stand-in for the billing service, which is not rebuilt: it answers unpaid unless a test's own call sets paid.
using System;

public class PaymentManager {
	public static PaymentManager instance = new PaymentManager();
	public bool paid = false;			//只有测试会设成 true

	//开始购买：付款了就给道具
	public void StartBuyItem(int payId, int itemId, int count, Action<bool, int, int> callback) {
		if (paid) {
			ItemManager.instance.AddItem(itemId, count);
		}
		callback(paid, itemId, count);
	}
}
