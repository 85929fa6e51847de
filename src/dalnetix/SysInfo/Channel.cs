public class Channel
{
}
