public class Category
{
}
