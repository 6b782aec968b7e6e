/// <summary>
/// One item record: id, sprite name, owned count and level; ItemManager keeps a list of these.
/// </summary>
public class Item {
	public int itemId;
	public string spriteName;
	public int Count;		//拥有的数量
	public int Level;		//等级（武器是进阶等级）
}
