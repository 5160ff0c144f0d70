/*
 * True only for a non-null entity whose status is anything but New.
 */
namespace Sellario.DatabaseApp
{
    public static class EntityUtil
    {
        public static bool IsLoadedFromDb(Entity item)
        {
            return item != null && item.Status != EntityStatus.New;
        }
    }
}
