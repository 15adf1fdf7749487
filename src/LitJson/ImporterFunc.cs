/*
 * Delegates that convert an input value to another type during import.
 */
namespace LitJson {
   internal delegate object ImporterFunc (object input);
   public delegate TValue ImporterFunc<TJson, TValue> (TJson input);

}
