// Stand-in for the Invector item manager's types that src/Invector/ItemManager names: empty.
namespace Invector.ItemManager
{
    public class vItem
    {
    }

    public class vItemAttribute
    {
    }

    public enum vItemAttributes
    {
    }

    public class vEquipArea
    {
    }

    public class vHandler
    {
    }
}
