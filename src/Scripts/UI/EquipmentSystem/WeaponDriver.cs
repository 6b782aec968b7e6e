/*
 * Stages the weapon preview: two copies of the current weapon model under gunPos1 and gunPos2,
 * plus the owning role's model under rolePos, and drives their upgrade animations. PlayAni must
 * run first, since it sets the weapon ID, manager and item that the other methods use. PlayUpgeade
 * fires the animator triggers, and OnGunUpgradeHalf rebuilds the guns for the item's new level.
 */
using UnityEngine;

public class WeaponDriver : MonoBehaviour
{
    private GameObject gun1;
    private GameObject gun2;
    private GameObject roleModel;
    public Transform gunPos1;		//枪的位置
    public Transform gunPos2;
    public Transform rolePos;		//角色位置

    private Animator gunAni1;
    private Animator gunAni2;
    private UIWeaponManager weaponManager;
    private int weaponId;
    private UIAnimatorControl playerAni;
    private Item weaponItem;

    public static WeaponDriver instance;
    public Animator driverAnimator;

    void OnEnable()
    {
        instance = this;
    }

   public void PlayAni(int _weaponId)
    {
        
        weaponId = _weaponId;
        weaponManager = UIWeaponManager.instance;
        weaponItem = ItemManager.instance.GetItem(weaponId);
        CreateWeapons();
        CreateRole();
    }

    //播放升级动画
    public void PlayUpgeade()
    {
        // The item is fetched again so a later rebuild sees its updated level.
        weaponItem = ItemManager.instance.GetItem(weaponId);
        gunAni1.SetTrigger("IsPlayUpgrade");
        gunAni2.SetTrigger("IsPlayUpgrade");
        driverAnimator.SetTrigger("IsShapeChange");
    }

    public Animator  CreateWeaponModel(int level, Transform parentPos)
    {
        // The model is instantiated before the old children are cleared and only parented
        // afterwards, so the new model is not among those destroyed.
        GameObject weaponModel = weaponManager.GetLevelModel(level);
        DeleteAllChild(parentPos);
        weaponModel.transform.parent = parentPos;
        weaponModel.transform.localPosition = Vector3.zero;
        weaponModel.transform.localScale = Vector3.one;
        weaponModel.transform.localRotation = Quaternion.identity;
        if(weaponModel.GetComponent<Animator>() != null)
        {
            
            return weaponModel.GetComponent<Animator>();
        }else
        {
            return null;
        }
    }

    //枪支升级的一半
    public void OnGunUpgradeHalf()
    {
        CreateWeapons();
    }

    public void CreateWeapons()
    {
        gunAni1= CreateWeaponModel(weaponItem.Level, gunPos1);
        gunAni2= CreateWeaponModel(weaponItem.Level, gunPos2);
    }
    

	void CreateRole() {
		if (playerAni!=null) {
			GameObject.Destroy(playerAni.gameObject);
		}
        // Inverse of UIWeaponManager.GetWeaponIdByRole: weapon 1100 gives role 100.
        int roleId = 100 + weaponId - 1100;
		roleModel = RoleManager.instance.getRoleModel (roleId);
		roleModel.transform.parent = rolePos;
		NGUITools.SetChildLayer (roleModel.transform,20);
		roleModel.transform.localPosition = Vector3.zero;
		roleModel.transform.localScale = Vector3.one;
		roleModel.transform.localRotation = Quaternion.identity;
        playerAni=roleModel.AddComponent<UIAnimatorControl> ();
        playerAni.PlayOnDriver();

	}
    void DeleteAllChild(Transform t )
    {
        // Destroy is deferred until the end of the frame, so childCount does not shrink during
        // this loop and each child is reached.
        for (int i=0;i< t.childCount; i++)
        {
            GameObject.Destroy(t.GetChild(i).gameObject);
        }
    }

}
