/// <summary>
/// Holds a rectangle's integer position and size, along with a Depth and a Direction anchor.
/// </summary>
public class Layout
{
      private int left;
      public int Left 
      {
         get { return left; }
         set { left = value; }
      }
   private int top;
      public int Top 
      {
         get { return top; }
         set { top = value; }
      }
   /// <summary>
   /// Width and Height take any int, even a negative one. No right or bottom edge is derived here,
   /// so callers compute it: Left 10 plus Width 5 gives 15.
   /// </summary>
   private int width;
      public int Width 
      {
         get { return width; }
         set { width = value; }
      }
   private int height;
      public int Height 
      {
         get { return height; }
         set { height = value; }
      }
   private int depth;
      public int Depth 
      {
         get { return depth; }
         set { depth = value; }
      }
   private Direction anchor;
      public Direction Anchor 
      {
         get { return anchor; }
         set { anchor = value; }
      }
   

}
