/*
 * Internal LitJson states, InArray through Value, numbered from zero in declared order.
 */
namespace LitJson
{
    enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
