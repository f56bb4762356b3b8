/*
 * Both factories ignore the name argument and return a new DeviceFunc or ButtonMappingType on
 * every call.
 */
namespace DeviceLayer
{
    public class DevFuncFactory
    {
        public static IDevFunc CreateProduct(string name)
        {
            return new DeviceFunc();
        }
    }

    public class MemoryMapFactory
    {
        public static IButtonAction CreateProduct(string name)
        {
            return new ButtonMappingType(); ;
        }
    }


}
