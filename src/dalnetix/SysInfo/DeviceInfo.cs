public class DeviceInfo
{
}
