/*
 * Declares an empty sealed class with only a public parameterless constructor.
 */
namespace Sellario.DatabaseApp
{
    public sealed class EntityDescription
    {
        public EntityDescription()
        {
        }
    }
}
