/*
 * Looks up prices, charges them, then applies the purchase to ItemManager. Pay first takes the
 * cost from the price's item. If that fails, or the price is not Currency, it asks PaymentManager,
 * and a successful payment on a Currency price retries the charge.
 */
using System;
using System.Collections.Generic;

public class PayTools {
	private static List<PayPrice> prices;

	//通过价格ID得到价格
	public static PayPrice GetPrice(int priceId) {
		// Loaded once on the first lookup and kept, so later config writes are not seen here.
		if (prices == null) {
			FileUtil.loadConfig("PayPriceConfig", ref prices, null, false);
		}
		foreach (PayPrice price in prices) {
			if (price.priceId == priceId) {
				return price;
			}
		}
		return null;
	}

	//购买道具：付count次价格，得到count个道具
	public static void BuyItem(int itemId, int priceId, int count, PayPos pos) {
		Pay(GetPrice(priceId), count, delegate (bool paid) {
			if (paid) {
				ItemManager.instance.AddItem(itemId, count);
			}
		});
	}

	//升级道具：付款后升到level
	public static void UpgradeItem(int itemId, int priceId, int level, PayPos pos, Action<bool> callback) {
		Pay(GetPrice(priceId), 1, delegate (bool paid) {
			if (paid) {
				ItemManager.instance.UpgradeItemTo(itemId, level);
			}
			if (callback != null) {
				callback(paid);
			}
		});
	}

	//一键升到满级：付款，结果交给回调
	public static void UpgradeMaxItem(int itemId, int priceId, int level, PayPos pos, Action<bool> callback) {
		// Sets no level, unlike UpgradeItem; the callback gets only the payment result.
		Pay(GetPrice(priceId), 1, callback);
	}

	//付款：货币不够或者是人民币价格就去支付，支付成功后货币价格再扣一次
	static void Pay(PayPrice price, int count, Action<bool> onResult) {
		// Example: payNum 500 with count 3 charges 1500.
		int num = price.payNum * count;
		if (price.payType == PayType.Currency && ItemManager.instance.UseItem(price.itemId, num)) {
			onResult(true);
			return;
		}
		int payId = price.payType == PayType.Currency ? -1 : price.priceId;
		PaymentManager.instance.StartBuyItem(payId, price.itemId, num, delegate (bool result, int itemId, int payNum) {
			if (result && price.payType == PayType.Currency) {
				// Stops only when a charge succeeds or a payment fails.
				Pay(price, count, onResult);
			} else {
				onResult(result);
			}
		});
	}
}
