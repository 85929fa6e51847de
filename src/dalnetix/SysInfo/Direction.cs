public class Direction
{
}
