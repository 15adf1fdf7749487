/*
 * Parser positions: in an array or object, property or value.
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
