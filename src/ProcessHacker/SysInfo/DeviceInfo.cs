/// <summary>
/// Empty public class with no members, so it holds no data and no behaviour.
/// </summary>
public class DeviceInfo
{
}
