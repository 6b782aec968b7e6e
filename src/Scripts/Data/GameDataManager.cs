/// <summary>
/// Reads the saved current role id, giving 100 when none is saved.
/// </summary>
public class GameDataManager {
	//当前角色的ID，没有保存过就是第一个角色
	public static int getCurrentRoleId() {
		return PlayerUtils.GetInt("CurrentRoleId", 100);
	}
}
