// NGUI 的 NGUITools 的替身（NGUI 不在这里）：只有脚本调用的 SetChildLayer。
// A replacement for NGUI's NGUITools, which is not here: only the member the scripts call.
using UnityEngine;

public static class NGUITools {
	//物体和它下面每一层的物体都设成这个层
	public static void SetChildLayer(Transform t, int layer) {
		t.gameObject.layer = layer;
		for (int i = 0; i < t.childCount; i++) {
			SetChildLayer(t.GetChild(i), layer);
		}
	}
}
