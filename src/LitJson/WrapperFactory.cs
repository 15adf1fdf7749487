/*
 * Delegate that creates a new IJsonWrapper instance when called.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory();

}
