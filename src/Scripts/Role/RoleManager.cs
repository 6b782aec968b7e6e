/*
 * Loads a role model from Resources under Players/Role/Role_<id> and returns a fresh copy on each
 * call.
 */
using UnityEngine;

public class RoleManager : MonoBehaviour {
	public static RoleManager instance;

	void Awake() {
		instance = this;
	}

	//得到角色模型的一个新实例
	public GameObject getRoleModel(int roleId) {
		GameObject roleModel = Resources.Load("Players/Role/Role_" + roleId) as GameObject;
		return GameObject.Instantiate(roleModel) as GameObject;
	}
}
