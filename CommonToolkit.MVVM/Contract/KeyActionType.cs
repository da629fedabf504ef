/*
 * Tells whether a key action came from pressing or releasing.
 */
namespace CommonToolkit.MVVM.Contract
{
    public enum KeyActionType
    {
        Pressed,
        Released
    }
}
