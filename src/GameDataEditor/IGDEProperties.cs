/*
 * Four interfaces, each declaring one read-only property that a data record can expose.
 */
namespace GameDataEditor
{
	public interface IGDEPropertyIcon
	{
		string icon { get; }
	}

	public interface IGDEPropertyIsunlcok
	{
		bool isunlcok { get; }
	}

	public interface IGDEPropertyUnLockItem
	{
		GDEUnLockItemData unLockItem { get; }
	}

	public interface IGDEPropertyMoney
	{
		int money { get; }
	}
}
