// 游戏分析日志服务器的替身（服务器不在这里）：把记录写成一行日志。
// A stand-in for the game's analytics log server: it writes one Debug.Log line.
using UnityEngine;

public class LogSender {
	//记录购买意向
	public static void SaveIntentPayInfo(PayReason reason, int itemId, int fromLevel, int toLevel, PayPos pos, string extra) {
		Debug.Log("SaveIntentPayInfo " + reason + " item " + itemId + " " + fromLevel + "->" + toLevel + " " + pos + " " + extra);
	}
}
